namespace SilverXControls.Easing
{
    /// <summary>
    /// Maps normalized time to eased progress; callers pass values in the 0 to 1 range.
    /// </summary>
    public interface IEasingFunction
    {
        /// <summary>
        /// Defines the ease function used to calculate current animation time based on a progress (0-1)
        /// </summary>
        /// <param name="normalizedTime"></param>
        /// <returns></returns>
        double Ease(double normalizedTime);
    }

    /// <summary>
    /// Specifies direction used on ease calculations
    /// </summary>
    public enum EasingMode
    {
        //
        // Summary:
        //     Specifies that the animation progresses starting from its beginning and ending
        //     at its end.
        EaseIn = 1,
        //
        // Summary:
        //     Specifies that the animation progresses starting from its destination and ending
        //     at its origin.
        EaseOut = 2,
        //
        // Summary:
        //     Specifies that the animation transitions from its origin to its destination
        //     at half the normal speed, and then from its destination to origin at half the
        //     normal speed.
        EaseInOut = 3,
    }
}
