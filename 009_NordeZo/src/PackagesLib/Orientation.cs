/*
 * Two enumerations, each with Left as 0 and Right as 1.
 */
namespace PackagesLib
{
    public enum Orientation
    {
        Left = 0,
        Right = 1
    }

    public enum PointPosition
    {
        Left = 0,
        Right = 1
    }
}
