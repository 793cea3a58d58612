/*
 * Holds one card's fixed identity (key, names, type, order, trump and point values, image) and its
 * changing game state (owner, trick, position, status). Every property backed by an m_ field
 * raises PropertyChanged from its setter, so a bound view sees the change. The constructor fills
 * the identity values and resets all state to zero or false. For some card keys it replaces the
 * supplied order with a fixed rank from SetOrder.
 */
using System;
using System.ComponentModel;

namespace GameLogic
{
    [Serializable]
    public class Card : INotifyPropertyChanged
    {
        private int m_CardKey = 0;
        public int CardKey
        {
            get { return m_CardKey; }
            // PropertyChanged is raised on every assignment, even when the new value equals the
            // old one, so listeners may get repeated notifications.
            set { m_CardKey = value; OnPropertyChanged("CardKey"); }
        }

        private int m_ImageKey = 0;
        public int ImageKey
        {
            get { return m_ImageKey; }
            set { m_ImageKey = value; OnPropertyChanged("ImageKey"); }
        }

        private int m_Index = 0;
        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; OnPropertyChanged("Index"); }
        }

        private int m_PlayerNumber = 0;
        public int PlayerNumber
        {
            get { return m_PlayerNumber; }
            set { m_PlayerNumber = value; OnPropertyChanged("PlayerNumber"); }
        }

        private string m_Name = String.Empty;
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; OnPropertyChanged("Name"); }
        }

        private string m_DisplayName = String.Empty;
        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; OnPropertyChanged("DisplayName"); }
        }

        private int m_Type = 0;
        public int Type
        {
            get { return m_Type; }
            set { m_Type = value; OnPropertyChanged("Type"); }
        }

        private int m_Order = 0;
        public int Order
        {
            get { return m_Order; }
            set { m_Order = value; OnPropertyChanged("Order"); }
        }

        private int m_TrumpValue = 0;
        public int TrumpValue
        {
            get { return m_TrumpValue; }
            set { m_TrumpValue = value; OnPropertyChanged("TrumpValue"); }
        }

        private int m_PointValue = 0;
        public int PointValue
        {
            get { return m_PointValue; }
            set { m_PointValue = value; OnPropertyChanged("PointValue"); }
        }
        private int m_Owner = 0;
        public int Owner
        {
            get { return m_Owner; }
            set { m_Owner = value; OnPropertyChanged("Owner"); }
        }

        private int m_PlayedPosition = 0;
        public int PlayedPosition
        {
            get { return m_PlayedPosition; }
            set { m_PlayedPosition = value; OnPropertyChanged("PlayedPosition"); }
        }

        private int m_TrickNumber = 0;
        public int TrickNumber
        {
            get { return m_TrickNumber; }
            set { m_TrickNumber = value; OnPropertyChanged("TrickNumber"); }
        }

        private int m_Status = 0;
        public int Status
        {
            get { return m_Status; }
            set { m_Status = value; OnPropertyChanged("Status"); }
        }

        /// <summary>
        /// These four auto-properties never raise PropertyChanged, unlike the fields above, so a
        /// bound view will not refresh when only they change.
        /// </summary>
        public bool InTheHoleCard { get; set; }
        public int Player3Position { get; set; }
        public int BuriedPosition { get; set; }
        public bool Player3PlayableCard { get; set; }

        public Card(int pCardKey, string pName, string pDisplayName, int pType, int pOrder, int pTrumpValue, int pPointValue, int pImageKey)
        {
            m_CardKey = pCardKey;
            m_Name = pName;
            m_DisplayName = pDisplayName;
            m_Type = pType;
            // Order does not always equal pOrder. For any key listed in SetOrder the fixed rank
            // wins. For example, JD gets 7 whatever pOrder says, while an unlisted key passed with
            // pOrder 20 keeps 20.
            m_Order = SetOrder(pCardKey, pOrder);
            m_TrumpValue = pTrumpValue;
            m_PointValue = pPointValue;
            m_ImageKey = pImageKey;
            // The constructor writes the backing fields directly rather than through the setters,
            // so no PropertyChanged events fire while the card is being built.
            m_Owner = 0;
            m_PlayedPosition = 0;
            m_TrickNumber = 0;
            m_Status = 0;
            InTheHoleCard = false;
            m_PlayerNumber = 0;
            m_Index = 0;
            Player3Position = 0;
            BuriedPosition = 0;
            Player3PlayableCard = false;
        }

        /// <summary>
        /// Returns a rank for the key without setting anything. The listed keys get fixed values
        /// from 1 (ST) up to 14 (QC). AH, AS and AT all share 6, so they tie when cards are
        /// compared by Order. Every other key falls through to the default case and keeps the
        /// caller's pOrder.
        /// </summary>
        private int SetOrder(int pCardKey, int pOrder)
        {
            switch (pCardKey)
            {
                case (int)SHEnums.Card.AH:
                case (int)SHEnums.Card.AS:
                case (int)SHEnums.Card.AT:
                    return 6;
                case (int)SHEnums.Card.QC:
                    return 14;           
                case (int)SHEnums.Card.QS:
                    return 13;
                case (int)SHEnums.Card.QH:
                    return 12;
                case (int)SHEnums.Card.QD:
                    return 11;
                case (int)SHEnums.Card.JC:
                    return 10;
                case (int)SHEnums.Card.JS:
                    return 9;
                case (int)SHEnums.Card.JH:
                    return 8;
                case (int)SHEnums.Card.JD:
                    return 7;
                case (int)SHEnums.Card.TT:
                    return 5;
                case (int)SHEnums.Card.KT:
                    return 4;
                case (int)SHEnums.Card.NT:
                    return 3;
                case (int)SHEnums.Card.ET:
                    return 2;
                case (int)SHEnums.Card.ST:
                    return 1;
                default:
                    return pOrder;
            }
        }

         /// <summary>
         /// Raised by OnPropertyChanged with the property's name as a literal string, so renaming a
         /// property means updating that string to match.
         /// </summary>
         public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // When no handler is attached the event is null, and the notification is simply
            // skipped.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
