/*
 * Shows one store item handed in by the caller and lets the user buy it. On load it fills in the
 * name, description and price, asks the API whether the user already owns the item to lock the Buy
 * button, and downloads the thumbnail with its own HttpClient. Buying sends the purchase, then
 * offers to wear the item by updating the user's profile with the item's id as cosmetic. The
 * window ends with Yes when the item was worn and OK in every other case after a buy attempt.
 */
using QtCNETAPI.Dtos.User;
using QtCNETAPI.Schema;
using QtCNETAPI.Services;
using QtCNETAPI.Services.ApiService;

namespace qtc_net_client_2.Forms
{
    public partial class StoreItemDisplay : Form
    {
        private StoreItem StoreItem { get; set; }

        private LoggingService _loggingService;
        private IApiService _apiService;

        public StoreItemDisplay(StoreItem item, LoggingService loggingService, IApiService apiService)
        {
            this.StoreItem = item;
            _loggingService = loggingService;
            _apiService = apiService;
            InitializeComponent();
        }

        private async void StoreItemDisplay_Load(object sender, EventArgs e)
        {
            lblName.Text = StoreItem.Name;
            lblDescription.Text = StoreItem.Description;
            // N0 shows the price with no decimals and the culture's group separators, for example
            // 1234567 as 1,234,567 under en-US.
            lblPrice.Text = StoreItem.Price.ToString("N0");

            // Check if user already owns this item
            var ownStoreItemsRequest = await _apiService.GetOwnedStoreItem(StoreItem.Id);
            // Any successful response carrying data is taken as ownership, so Buy is locked as
            // 'Bought'; otherwise it stays enabled.
            if (ownStoreItemsRequest != null && ownStoreItemsRequest.Success && ownStoreItemsRequest.Data != null)
            {
                btnBuy.Enabled = false;
                btnBuy.Text = "Bought";
            }

            // Thumbnail failures, including thrown errors, are only logged; the item stays shown
            // and buyable with an empty picture box.
            try
            {
                using (var httpClient = new HttpClient())
                {
                    HttpResponseMessage? thumbnailRequestResult = await httpClient.GetAsync(StoreItem.ThumbnailUrl);
                    // A non-success status is logged with its code and no image is set.
                    if (thumbnailRequestResult != null && thumbnailRequestResult.IsSuccessStatusCode)
                    {
                        // The image needs its stream for its whole life, so it reads from a copy
                        // that stays open after the response is gone.
                        Stream thumbnailRequestResultContentStream = new MemoryStream(await thumbnailRequestResult.Content.ReadAsByteArrayAsync());
                        Image image = Image.FromStream(thumbnailRequestResultContentStream);
                        pbItemThumbnail.Image = image;
                    }
                    else
                    {
                        if (thumbnailRequestResult != null)
                            _loggingService.LogString($"Store Item Thumbnail Could Not Be Loaded Due To Status Code {thumbnailRequestResult.StatusCode}");
                        else
                            _loggingService.LogString($"Store Item Thumbnail Could Not Be Loaded");
                    }

                    httpClient.Dispose();
                }
            }
            catch (Exception ex)
            {
                _loggingService.LogString($"Store Item Thumbnail Could Not Be Loaded\n{ex.Message}");
            }
        }

        private async void btnBuy_Click(object sender, EventArgs e)
        {
            // Disabling the whole form blocks a second click while the purchase request is
            // awaited.
            this.Enabled = false;

            var purchaseRequest = await _apiService.BuyStoreItem(StoreItem.Id);

            if (purchaseRequest != null && purchaseRequest.Success)
            {
                this.Enabled = true;
                // The form is enabled again before the prompt; after a failed purchase it stays
                // disabled until it closes.
                var wearChoice = MessageBox.Show($"Successfully Bought '{StoreItem.Name}'! Would You Like To Wear It Now?", "Success!", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (wearChoice == DialogResult.Yes)
                {
                    // The update carries the current user's id, bio, date of birth and username as
                    // they are and sets the bought item's id as the profile cosmetic.
                    UserUpdateInformationDto updatedUser = new UserUpdateInformationDto()
                    {
                        Id = _apiService.CurrentUser.Id,
                        Bio = _apiService.CurrentUser.Bio,
                        DateOfBirth = _apiService.CurrentUser.DateOfBirth,
                        Username = _apiService.CurrentUser.Username,
                        ProfileCosmeticId = StoreItem.Id
                    };

                    await _apiService.UpdateUserInformationAsync(updatedUser);
                    // Yes tells the caller the item was bought and worn; the method returns here
                    // without the Close below.
                    this.DialogResult = DialogResult.Yes;
                    return;
                }
            }
            else
            {
                MessageBox.Show("We Weren't Able To Complete Your Purchase.\nYou May Not Have Enough Funds For This Item.", "Oops.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after a failed purchase or after one the user chose not to wear; both end
            // with OK and close the window.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
