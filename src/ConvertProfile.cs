using System.Collections.Generic;

namespace MSDbPublish
{
    /// <summary>A conversion profile: the CADLib parameters and the Revit parameters mapped to each.</summary>
    public class ConvertProfile
    {
        public List<CADLibParRec> Items = new List<CADLibParRec>();

        public int IndexOf(CADLibParRec rec)
        {
            return Items.IndexOf(rec);
        }
    }

    public class CADLibParRec
    {
        public List<RevitParRec> RvtParList = new List<RevitParRec>();
    }

    /// <summary>One mapped Revit parameter. Two records are equal when their class and parameter names are.</summary>
    public class RevitParRec
    {
        public string ClassName;
        public string ParName;

        public override bool Equals(object obj)
        {
            var other = obj as RevitParRec;
            return other != null && other.ClassName == ClassName && other.ParName == ParName;
        }

        public override int GetHashCode()
        {
            return (ClassName + "\n" + ParName).GetHashCode();
        }
    }
}
