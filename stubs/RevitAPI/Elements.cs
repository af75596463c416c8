// Stand-in for the Revit API: the element classes that RvtParamDlg names, with no behaviour of their own.
namespace Autodesk.Revit.DB
{
    public class FamilyInstance : Element
    {
        /// <summary>
        /// Settable here, unlike Revit, where FamilyInstance.StructuralType is read-only.
        /// </summary>
        public Structure.StructuralType StructuralType { get; set; }
    }
    public class WallFoundation : Element { }
    public class Floor : Element { }
    public class Wall : Element { }
    public class RoofBase : Element { }
    public class ExtrusionRoof : RoofBase { }
    public class FootPrintRoof : RoofBase { }
    public class Ceiling : Element { }
    public class HostedSweep : Element { }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class FlexDuct : Element { }
    public class Duct : Element { }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public class Pipe : Element { }
    public class FlexPipe : Element { }
}

namespace Autodesk.Revit.DB.Electrical
{
    public class Wire : Element { }
    public class CableTrayConduitBase : Element { }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Railing : Element { }
    public class Stairs : Element { }
    public class TopographySurface : Element { }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }
    public class AreaReinforcement : Element { }
    public class Rebar : Element { }
}
