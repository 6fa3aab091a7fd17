/*
 * Records a message type, an attack count and two timer flags, and compares itself against another
 * instance to decide whether to notify.
 */
namespace SytaRix
{
    public class NotifyState
    {
        public MsgType msgType = MsgType.NONE;
        public int attacks = 0;
        public bool BuildTimer = false;
        public bool AttackTimer = false;

        public NotifyState Clone()
        {
            return new NotifyState()
            {
                msgType = this.msgType,
                attacks = this.attacks,
                BuildTimer = this.BuildTimer
            };
        }
        /// <summary>
        /// True when the message types differ or this attack count exceeds obj's; the timer flags
        /// play no part.
        /// </summary>
        public bool DoNotify(NotifyState obj)
        {
            if (msgType != obj.msgType)
            {
                return true;
            }
            if (attacks > obj.attacks)
            {
                return true;
            }
            return false;
        }
    }
}
