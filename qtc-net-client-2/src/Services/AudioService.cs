/*
 * Plays WAV files by name from the Sounds folder through NAudio, keeping one output device and one
 * file reader at a time. Every play method returns quietly when the file is missing; otherwise it
 * first calls Dispose, so starting a sound releases whatever was playing before. One variant
 * raises OnSoundEnded with a caller-chosen string when playback stops, and another replays the
 * same file several times by restarting it from its stop handler.
 */
using NAudio.Wave;
using System;
using System.IO;

namespace qtc_net_client_2.Services
{
    public class AudioService : IDisposable
    {
        /// <summary>
        /// Both properties are null until the first sound and after Dispose, and are replaced on
        /// every play.
        /// </summary>
        public WaveOutEvent OutputDevice { get; set; }
        public AudioFileReader AudioFileReader { get; set; }

        /// <summary>
        /// Raised with a null sender, so handlers tell sounds apart by the EventString.
        /// </summary>
        public event EventHandler<SoundEndedEventArgs> OnSoundEnded;

        public void PlaySoundEffect(string soundName)
        {
            if (!File.Exists($"./Sounds/{soundName}.wav"))
                return;

            // The sound before this one is released, so devices and open files don't pile up.
            Dispose();
            OutputDevice = new WaveOutEvent();
            AudioFileReader = new AudioFileReader($"./Sounds/{soundName}.wav");

            OutputDevice.Init(AudioFileReader);
            OutputDevice.Play();
        }

        public void PlaySoundEffectWithEventString(string soundName, string eventString)
        {
            if (!File.Exists($"./Sounds/{soundName}.wav"))
                return;

            Dispose();
            OutputDevice = new WaveOutEvent();
            AudioFileReader = new AudioFileReader($"./Sounds/{soundName}.wav");

            OutputDevice.Init(AudioFileReader);
            OutputDevice.Play();
            // The handler belongs to this device only, so it stops firing once a later sound
            // replaces the device.
            OutputDevice.PlaybackStopped += (sender, args) =>
            {
                OnSoundEnded?.Invoke(null, new SoundEndedEventArgs() { EventString = eventString});
            };
        }

        /// <summary>
        /// loopCount is the total number of plays: with 3, the stops raise loopsPlayed to 1 and 2,
        /// each restarting playback, and the third stop ends the loop. A count of zero or less
        /// never matches, so the sound repeats until a newer one replaces it.
        /// </summary>
        public void PlaySoundLooped(string soundName, int loopCount)
        {
            if (!File.Exists($"./Sounds/{soundName}.wav"))
                return;

            Dispose();
            OutputDevice = new WaveOutEvent();
            AudioFileReader = new AudioFileReader($"./Sounds/{soundName}.wav");

            OutputDevice.Init(AudioFileReader);
            OutputDevice.Play();
            int loopsPlayed = 0;
            // Captured so the handler can compare it with the current OutputDevice and detach from
            // the right device.
            WaveOutEvent loopDevice = OutputDevice;
            // Declared before assignment so the lambda can refer to itself when unsubscribing.
            EventHandler<StoppedEventArgs> loop = null;
            loop = (sender, args) =>
            {
                loopsPlayed++;
                // A newer sound released this device; the loop ends with it.
                if (loopsPlayed == loopCount || OutputDevice != loopDevice)
                {
                    loopDevice.PlaybackStopped -= loop;
                    return;
                }

                AudioFileReader.Seek(0, SeekOrigin.Begin);
                OutputDevice.Play();
            };
            OutputDevice.PlaybackStopped += loop;
        }

        /// <summary>
        /// The fields are nulled, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (OutputDevice != null)
            {
                OutputDevice.Dispose();
                OutputDevice = null;
            }

            if (AudioFileReader != null)
            {
                AudioFileReader.Dispose();
                AudioFileReader = null;
            }
        }
    }

    public class SoundEndedEventArgs : EventArgs
    {
        public string EventString { get; set; } = "UNKNOWN";
    }
}
