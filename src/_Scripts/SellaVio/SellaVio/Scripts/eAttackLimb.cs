// The limbs that the attack states Combat.Punch and Combat.Kick strike with.
public enum eAttackLimb { Hand, Foot }
