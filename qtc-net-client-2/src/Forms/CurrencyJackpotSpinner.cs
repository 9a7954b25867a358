/*
 * Runs a dialog that cycles random amounts while a looping sound plays, then settles on a final
 * amount from 0 to 299, enables Claim and allows closing. Load subscribes to the audio service's
 * sound-ended event before the spin starts. When the win sound ends, DetermineWinAnim checks the
 * stored amount and may show the horn images. Closing is cancelled until the spin completes.
 */
using qtc_net_client_2.Services;

namespace qtc_net_client_2.Forms
{
    public partial class CurrencyJackpotSpinner : Form
    {
        /// <summary>
        /// While false, FormClosing cancels every close request, including the title bar button.
        /// </summary>
        private bool AllowClose = false;
        private AudioService _audioService = new AudioService();

        public int TokensWon { get; private set; }

        public CurrencyJackpotSpinner()
        {
            InitializeComponent();
        }

        private async void CurrencyJackpotSpinner_Load(object sender, EventArgs e)
        {
            btnClaim.Enabled = false;
            AllowClose = false;
            // Subscribing before the spin lets the end of the win sound, tagged "sndTokenWin",
            // reach the handler.
            _audioService.OnSoundEnded += _audioService_OnSoundEnded;
            await StartSpinAnimation(lblTokensWon);
        }

        private void CurrencyJackpotSpinner_FormClosed(object sender, FormClosedEventArgs e)
        {
            DialogResult = DialogResult.OK;
            _audioService.Dispose();
            Close();
        }

        private void CurrencyJackpotSpinner_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!AllowClose)
            {
                // Supress closing
                e.Cancel = true;
            }
        }

        private void btnClaim_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _audioService_OnSoundEnded(object sender, SoundEndedEventArgs e)
        {
            if(e.EventString == "sndTokenWin")
            {
                DetermineWinAnim();
            }
        }

        public async Task StartSpinAnimation(Label label)
        {
            // Nothing plays if either handle is missing.
            if (!IsHandleCreated || !label.IsHandleCreated)
                return;

            var rnd = new Random();

            // Play sound
            _audioService.PlaySoundEffect("sndTokenSpinLoop");

            // Play animation
            while (_audioService.OutputDevice is not null && _audioService.OutputDevice.PlaybackState == NAudio.Wave.PlaybackState.Playing)
            {
                // Repeats about every 10 ms while the device reports Playing, showing values 0 to
                // 299, since Next excludes its upper bound.
                if (IsHandleCreated)
                    label.BeginInvoke(() => label.Text = $"{rnd.Next(0, 300)} Q's Won");

                await Task.Delay(10);
            }

            var win = rnd.Next(0, 300);

            if (IsHandleCreated)
            {
                label.BeginInvoke(() =>
                {
                    label.Text = $"{win} Q's Won";
                    btnClaim.Enabled = true;
                    _audioService.PlaySoundEffectWithEventString("sndTokenWin", "sndTokenWin");
                });

                // This runs right after the update is queued, so it may happen before the label
                // changes.
                AllowClose = true;
                TokensWon = win;
            }
        }

        public void DetermineWinAnim()
        {
            // Strictly greater, so 201 shows the horns and 200 does not.
            if(TokensWon > 200)
            {
                pbHornLeft.BeginInvoke(() => pbHornLeft.Visible = true);
                pbHornRight.BeginInvoke(() => pbHornRight.Visible = true);
                _audioService.PlaySoundEffect("sndTokenJackpot");
            }
        }
    }
}
