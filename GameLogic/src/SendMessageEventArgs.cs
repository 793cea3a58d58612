/*
 * Carries a message string to event handlers along with two integer codes, one for color and one
 * for sound. All three are set once in the constructor and exposed only through getters, so
 * handlers cannot change them. The codes are plain ints, so any value is accepted without a range
 * check.
 */
using System;

namespace GameLogic
{
    public class SendMessageEventArgs : EventArgs
    {
        private string m_Message;

        private int m_ColorIndicator;

        private int m_SoundType;

        public String Message
        {
            get { return m_Message; }
        }

        public int ColorIndicator
        {
            get { return m_ColorIndicator; }
        }

        public int SoundType
        {
            get { return m_SoundType; }
        }

        public SendMessageEventArgs(string pMessage, int pColorIndicator, int pSoundType)
        {
            m_Message = pMessage;
            m_ColorIndicator = pColorIndicator;
            m_SoundType = pSoundType;

        }

    }
}
