/*
 * Whether a gradient 3D border looks raised or sunken.
 */
namespace EVRILIX.Drawing
{
    public enum Gradient3DBorderStyle
    {
        Raised = 1,
        Sunken = 2
    }
}
