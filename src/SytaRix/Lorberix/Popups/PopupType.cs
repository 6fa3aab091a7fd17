/*
 * Kinds of popup events; Unknown comes first, so a zero or default value reads as Unknown.
 */
namespace SytaRix.Lorberix.Popups
{
    public enum PopupType
    {
        Unknown,
        Message,
        Report,
        BuildComplete,
        AttackOnMe,
        MyAttack,
        AttackOasis,
        ArmyReturn,
        Reinforcement,
        ReinforcementOasis
    }
}
