/// <summary>
/// Skill and weapon tuning: fire rates, bullet speeds and lifetimes, and the six pickup skills.
/// </summary>
public static class everSkillS
{
    /// <summary>Seconds between shots; AttackSpeedButton lowers it for a while.</summary>
    public static float playershootSpeed = 0.5f;
    public static float playerbulletSpeed = 10f;
    public static float playershootSkill01 = 0.25f;
    public static float playerbulletSpeedSkill01 = 5f;
    /// <summary>A hero fires once its heading is within this many degrees of the target.</summary>
    public static float Attackangle = 10f;

    public static float bulletdeadTime = 2f;
    public static float bullet02deadTime = 2f;
    public static float bulletPoisondeadTime = 2f;
    public static float playerbullet02ICESpeed = 8f;
    public static float playerbulletPoisonSpeed = 6f;
    public static float playershoot02ICESpeed = 0.7f;
    public static float playershoot03LightSpeed = 0.8f;
    public static float playershoot04FrieSpeed = 0.8f;
    public static float playershoot05poisonSpeed = 0.9f;
    /// <summary>Ice multiplies a monster's speed by this for playershoot02ICESpeedlessTime seconds.</summary>
    public static float playershoot02ICESpeedless = 0.5f;
    public static float playershoot02ICESpeedlessTime = 2f;

    public static float Skill01timeS = 5f;
    public static float Skillbullet05Size = 1.5f;
    public static float Skillbullet05deadTime = 2f;
    public static float skillbullet05Speed = 4f;
    public static int tornadoAttPoint = 5;
    public static float blackholeSize = 1.5f;
    public static float heiGateTime = 3.5f;
    public static float flameSize = 3f;
    public static float iceberg = 3f;

    public static float wudiTime = 3f;
    public static float chargeTime = 2f;
    public static float chargeTimeEnd = 1f;
    public static float chargeSpeed = 2f;
}
