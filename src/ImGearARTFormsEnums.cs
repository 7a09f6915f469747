/*
 * Declares the enumerations for the forms annotation layer: one internal action state, plus public
 * choices for resize handle, interaction area, mode, modification reason and toolbar mode.
 */
namespace ImageGear.ART.Forms
{
    /// <summary>
    /// Internal, unlike the other five enums here, so it stays out of the public API.
    /// </summary>
    internal enum ImGearARTFormsAction
    {
        NONE,
        SELECT,
        CREATE,
        BEGIN_MOVE,
        MOVE,
        RESIZE
    }
    public enum ImGearARTFormsResizeType
    {
        West,
        East,
        North,
        South,
        NorthWest,
        SouthWest,
        NorthEast,
        SouthEast,
        Point
    };
    public enum ImGearARTInteractionArea
    {
        Device,
        Image
    };
    public enum ImGearARTModes
    {
        EDIT,
        RUN,
        VIEW
    };
    public enum ImGearARTModifyReason
    {
        TEXT_EDIT,
        RTF_EDIT,
        ATTRIBUTE_CHANGE,
        MOVE,
        RESIZE
    };
    public enum ImGearARTToolBarModes
    {
        ART30,
        ART20
    };
}
