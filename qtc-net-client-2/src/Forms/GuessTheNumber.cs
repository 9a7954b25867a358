/*
 * Sends a numeric guess to the server and shows whether the hidden number is higher, lower or
 * correct, or shows the server's message when the request fails.
 */
using QtCNETAPI.Enums;
using QtCNETAPI.Services.ApiService;

namespace qtc_net_client_2.Forms
{
    public partial class GuessTheNumber : Form
    {
        private IApiService _apiService;

        public GuessTheNumber(IApiService apiService)
        {
            _apiService = apiService;
            InitializeComponent();
        }

        private async void btnGuess_Click(object sender, EventArgs e)
        {
            // An empty or non-numeric guess sends nothing.
            if (int.TryParse(tbGuess.Text, out int guess))
            {
                // Turned off while waiting so only one guess is pending at a time, and turned back
                // on before any result is shown.
                btnGuess.Enabled = false;
                var response = await _apiService.GuessRandomNumber(guess);
                btnGuess.Enabled = true;

                if (!response.Success)
                {
                    lblResult.Text = response.Message;
                    return;
                }

                // Any other result value shows "Incorrect.".
                lblResult.Text = response.Data switch
                {
                    NumberGuessResult.Higher => "Higher!",
                    NumberGuessResult.Lower => "Lower!",
                    NumberGuessResult.Correct => "Correct! A New Number Was Picked.",
                    _ => "Incorrect."
                };
            }
        }
    }
}
