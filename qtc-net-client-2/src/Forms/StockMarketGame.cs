/*
 * Lets the user trade stock for Q's through the shared API service. Opening the window and
 * pressing Refresh both fetch the current price, show it with a status band and then enable the
 * controls, which start disabled, so nothing can be traded before a price arrives. Buy and Sell
 * first take in any typed amount, lock every control while their request runs, copy the returned
 * stock and currency counts into the API service's current user and then unlock. If the price
 * cannot be fetched the window closes.
 */
using QtCNETAPI.Services.ApiService;

namespace qtc_net_client_2.Forms
{
    public partial class StockMarketGame : Form
    {
        private IApiService _apiService;
        private int StockPrice;
        public StockMarketGame(IApiService apiService)
        {
            _apiService = apiService;
            InitializeComponent();
        }

        /// <summary>
        /// Load runs the first price fetch; until it succeeds the trade controls stay disabled as
        /// the designer leaves them.
        /// </summary>
        private async void StockMarketGame_Load(object sender, EventArgs e)
        {
            await InitializeStockMarketGame();
        }

        private async void btnRefresh_Click(object sender, EventArgs e)
        {
            await InitializeStockMarketGame();
        }

        /// <summary>
        /// Buys the amount in the box; when that amount is not above zero nothing is sent and the
        /// controls stay as they are.
        /// </summary>
        private async void btnBuy_Click(object sender, EventArgs e)
        {
            // Must run before the check below so that a typed amount Value has not yet taken in
            // still counts.
            TakeTypedAmount();
            if (nudStockBuySellAmount.Value > 0)
            {
                // Locking all four controls keeps a second buy, sell or refresh from starting
                // while this request is awaited.
                nudStockBuySellAmount.Enabled = false;
                btnBuy.Enabled = false;
                btnSell.Enabled = false;
                btnRefresh.Enabled = false;

                // The service takes a whole count, so the decimal Value is turned into an int
                // through its text.
                int convertedValue = int.Parse(nudStockBuySellAmount.Value.ToString());

                var request = await _apiService.BuyStock(convertedValue);
                
                // A null response, a false Success or missing Data all count as a failed buy.
                if (request != null && request.Success && request.Data != null)
                {
                    lblStockCount.Text = $"Your Stock Count - {request.Data.StockAmount}";
                    // Writing the new counts into the shared current user keeps them for other
                    // code that reads it, such as the stock count shown after a refresh.
                    _apiService.CurrentUser.StockAmount = request.Data.StockAmount;
                    _apiService.CurrentUser.CurrencyAmount = request.Data.CurrencyAmount;

                    nudStockBuySellAmount.Enabled = true;
                    // Both outcomes end the same way: controls unlocked and the amount reset to 0,
                    // ready for the next trade.
                    nudStockBuySellAmount.Value = 0;
                    btnBuy.Enabled = true;
                    btnSell.Enabled = true;
                    btnRefresh.Enabled = true;
                }
                else
                {
                    MessageBox.Show("Buy Failed. Either You Don't Have Enough Q's Or A Server Side Error Occured.", "Oops.", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    nudStockBuySellAmount.Enabled = true;
                    nudStockBuySellAmount.Value = 0;
                    btnBuy.Enabled = true;
                    btnSell.Enabled = true;
                    btnRefresh.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Mirrors the buy handler step for step, with SellStock in place of BuyStock.
        /// </summary>
        private async void btnSell_Click(object sender, EventArgs e)
        {
            TakeTypedAmount();
            if (nudStockBuySellAmount.Value > 0)
            {
                nudStockBuySellAmount.Enabled = false;
                btnBuy.Enabled = false;
                btnSell.Enabled = false;
                btnRefresh.Enabled = false;

                int convertedValue = int.Parse(nudStockBuySellAmount.Value.ToString());

                var request = await _apiService.SellStock(convertedValue);

                if (request != null && request.Success && request.Data != null)
                {
                    lblStockCount.Text = $"Your Stock Count - {request.Data.StockAmount}";
                    _apiService.CurrentUser.StockAmount = request.Data.StockAmount;
                    _apiService.CurrentUser.CurrencyAmount = request.Data.CurrencyAmount;

                    nudStockBuySellAmount.Enabled = true;
                    nudStockBuySellAmount.Value = 0;
                    btnBuy.Enabled = true;
                    btnSell.Enabled = true;
                    btnRefresh.Enabled = true;
                }
                else
                {
                    MessageBox.Show("Sell Failed. Either You Don't Have Enough Stock Or A Server Side Error Occured.", "Oops.", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    nudStockBuySellAmount.Enabled = true;
                    nudStockBuySellAmount.Value = 0;
                    btnBuy.Enabled = true;
                    btnSell.Enabled = true;
                    btnRefresh.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Under Mono the first edit typed into the amount box after the window opens is not taken
        /// into Value, so the typed text is taken in here, within the box's bounds as Value keeps it.
        /// </summary>
        private void TakeTypedAmount()
        {
            // Text that does not parse leaves Value as it is. With the box's default bounds of 0
            // to 100, typing 250 makes Value 100 and typing -5 makes it 0.
            if (decimal.TryParse(nudStockBuySellAmount.Text, out decimal typed))
                nudStockBuySellAmount.Value = Math.Min(Math.Max(typed, nudStockBuySellAmount.Minimum), nudStockBuySellAmount.Maximum);
        }

        /// <summary>
        /// Shared by Load and Refresh, so a refresh redoes every step here, including closing the
        /// window on failure.
        /// </summary>
        private async Task InitializeStockMarketGame()
        {
            var request = await _apiService.GetCurrentStockPrice();
            if (request != null && request.Success)
            {
                lblCurrentStockPrice.Text = $"Current Price Per Stock Is {request.Data} Q's";
                // The count shown comes from the cached current user, not from this request.
                lblStockCount.Text = $"Your Stock Count - {_apiService.CurrentUser.StockAmount}";

                // Bands are upper-exclusive: 48 or less is red, 49 to 98 dark green, 99 to 148
                // green, 149 to 198 blue and 199 or more light green. For example 120 fails the
                // first two tests and lands on 'its good :)'.
                if (request.Data < 49)
                {
                    lblMarketStatus.Text = "not good cheif :(";
                    lblMarketStatus.ForeColor = Color.Red;
                }
                else if (request.Data < 99)
                {
                    lblMarketStatus.Text = "its aight :/";
                    lblMarketStatus.ForeColor = Color.DarkGreen;
                }
                else if (request.Data < 149)
                {
                    lblMarketStatus.Text = "its good :)";
                    lblMarketStatus.ForeColor = Color.Green;
                }
                else if (request.Data < 199)
                {
                    lblMarketStatus.Text = "very good :D";
                    lblMarketStatus.ForeColor = Color.Blue;
                }
                else if (request.Data >= 199)
                {
                    lblMarketStatus.Text = "$ AWESOME $";
                    lblMarketStatus.ForeColor = Color.LightGreen;
                }
                else
                {
                    lblMarketStatus.Text = "Cannot Determine";
                    lblMarketStatus.ForeColor = Color.White;
                }

                // Turning these on here is what first unlocks trading after the window opens.
                nudStockBuySellAmount.Enabled = true;
                btnBuy.Enabled = true;
                btnSell.Enabled = true;
                btnRefresh.Enabled = true;
            }
            else
            {
                MessageBox.Show("The Stock Market Endpoint Could Not Be Reached. Please Check Your Internet Connection", "Uh Oh.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }
    }
}
