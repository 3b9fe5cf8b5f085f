using SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;

namespace SelteRio.CncWood.BuisnessLogic.CncDataFormat.Implementations.Btl.BTLxXml
{
    /// <summary>
    /// The text of a BTL marking: whether it is written, where it sits, and whether it is rotated
    /// to overlap the marking.
    /// </summary>
    public class TextType
    {
        public BtlMarkingTextYesNo TextYesNo { get; set; }

        public BtlMarkingVerticalPosition VerticalPosition { get; set; }

        public BtlMarkingHorizontalPosition HorizontalPosition { get; set; }

        public bool RotatedAsOverllaping { get; set; }
    }
}
