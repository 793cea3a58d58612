// Stand-in for the Android framework (Mono.Android): Android.Speech.Tts. The device has no voice: what would be
// spoken is written to the device's output, with the speech rate.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Android.Speech.Tts
{
    public enum OperationResult { Error = -1, Success = 0 }

    public enum QueueMode { Flush = 0, Add = 1 }

    public class TextToSpeech
    {
        float mRate = 1;

        public interface IOnInitListener
        {
            void OnInit(OperationResult status);
        }

        public TextToSpeech(Context context, IOnInitListener listener)
        {
            DeviceHost.Post(() => listener.OnInit(OperationResult.Success), 0);
        }

        public OperationResult SetSpeechRate(float speechRate)
        {
            mRate = speechRate;
            return OperationResult.Success;
        }

        public OperationResult Speak(string text, QueueMode queueMode, IDictionary<string, string> parameters)
        {
            DeviceHost.Output.Add("spoken (rate " + mRate + "): " + text);
            return OperationResult.Success;
        }
    }
}
