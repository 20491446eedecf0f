namespace Assets.GameLogic.States.GamePlay
{
    /// <summary>
    /// The kinds of result a jump collects; each adds to the distance.
    /// </summary>
    public enum SkiJumpResultsTypes
    {
        AccelerationBalance,
        JumpForce
    }
}
