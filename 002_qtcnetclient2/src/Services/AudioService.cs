using NAudio.Wave;
using System;
using System.IO;

namespace qtc_net_client_2.Services
{
    public class AudioService : IDisposable
    {
        public WaveOutEvent OutputDevice { get; set; }
        public AudioFileReader AudioFileReader { get; set; }

        public event EventHandler<SoundEndedEventArgs> OnSoundEnded;

        public void PlaySoundEffect(string soundName)
        {
            if (!File.Exists($"./Sounds/{soundName}.wav"))
                return;

            OutputDevice = new WaveOutEvent();
            AudioFileReader = new AudioFileReader($"./Sounds/{soundName}.wav");

            OutputDevice.Init(AudioFileReader);
            OutputDevice.Play();
        }

        public void PlaySoundEffectWithEventString(string soundName, string eventString)
        {
            if (!File.Exists($"./Sounds/{soundName}.wav"))
                return;

            OutputDevice = new WaveOutEvent();
            AudioFileReader = new AudioFileReader($"./Sounds/{soundName}.wav");

            OutputDevice.Init(AudioFileReader);
            OutputDevice.Play();
            OutputDevice.PlaybackStopped += (sender, args) =>
            {
                OnSoundEnded?.Invoke(null, new SoundEndedEventArgs() { EventString = eventString});
            };
        }

        public void PlaySoundLooped(string soundName, int loopCount)
        {
            if (!File.Exists($"./Sounds/{soundName}.wav"))
                return;

            OutputDevice = new WaveOutEvent();
            AudioFileReader = new AudioFileReader($"./Sounds/{soundName}.wav");

            OutputDevice.Init(AudioFileReader);
            OutputDevice.Play();
            int loopsPlayed = 0;
            OutputDevice.PlaybackStopped += (sender, args) =>
            {
                loopsPlayed++;
                if (loopsPlayed == loopCount)
                {
                    OutputDevice.PlaybackStopped -= null;
                    return;
                }

                AudioFileReader.Seek(0, SeekOrigin.Begin);
                OutputDevice.Play();
            };
        }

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
