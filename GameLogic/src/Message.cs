/*
 * Holds a message's text with integer colour and sound codes, all set by the constructor and
 * publicly settable afterwards.
 */
namespace GameLogic
{
    public class Message
    {
        public string Text { get; set; }
        public int ColorIndicator { get; set; }
        public int SoundType { get; set; }

        public Message(string pText, int pColorIndicator, int pSoundType)
        {
            this.Text = pText;
            this.ColorIndicator = pColorIndicator;
            this.SoundType = pSoundType;
        }
    }
}
