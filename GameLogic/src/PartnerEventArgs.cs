/*
 * Carries a player and a partner string, both fixed by the constructor and exposed through
 * read-only properties; the class does not derive from EventArgs.
 */
namespace GameLogic
{
    public class PartnerEventArgs
    {
        private Player m_Player;
        public Player Player
        {
            get { return m_Player; }
        }

        private string m_Partner;
        public string Partner
        {
            get { return m_Partner; }
        }

        public PartnerEventArgs(Player pPlayer, string pPartner)
        {   
            m_Player = pPlayer; 
            m_Partner = pPartner;
        }
    }
}
