/*
 * Fills a tree with parameter names read from one sample element of each supported kind in a Revit
 * document, and lets the user pick one parameter or delete entries from a list of assigned
 * parameters. The constructor builds the tree once; Shown then clears any selection, and OK stores
 * the chosen leaf node in SelectedRvtPar for the caller to read after the dialog closes. Deleting
 * parses the list entry back into parameter and class names and removes that record from the
 * ParamProfile item matching SelectedCLPar, so the caller must set both fields first. A resize
 * handler repositions the controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Structure;
using MSDbPublish;
using Architecture = Autodesk.Revit.DB.Architecture;
using Electrical = Autodesk.Revit.DB.Electrical;
using Mechanical = Autodesk.Revit.DB.Mechanical;
using Structure = Autodesk.Revit.DB.Structure;
using Plumbing = Autodesk.Revit.DB.Plumbing;

namespace RvtConverterUI
{
    public partial class RvtParamDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Profile edited by the delete menu; it stays null unless the caller assigns it, and in
        /// that case the delete attempt throws inside the handler's try block and only a message
        /// box appears.
        /// </summary>
        public ConvertProfile ParamProfile = null;
        /// <summary>
        /// Result of the dialog: a leaf node whose Text is a parameter name and whose Name is the
        /// owning element's ToString() text, or null when nothing usable was chosen.
        /// </summary>
        public TreeNode SelectedRvtPar = null;
        /// <summary>
        /// Record looked up in ParamProfile when deleting; if the profile does not contain it, the
        /// delete menu does nothing.
        /// </summary>
        public CADLibParRec SelectedCLPar = null;
        /// <summary>
        /// Document queried only during construction to build the parameter tree.
        /// </summary>
        Autodesk.Revit.DB.Document m_doc = null;

        /// <summary>
        /// The tree is filled before the form is shown, so a large model delays the dialog's
        /// appearance by the time all the collector queries take.
        /// </summary>
        public RvtParamDlg(Autodesk.Revit.DB.Document doc)
        {
            InitializeComponent();
            m_doc = doc;
            LoadParsFromRvtbModel();
        }

        /// <summary>
        /// Clearing the result here means a caller that reads SelectedRvtPar after Cancel gets
        /// null, even if a node was picked earlier.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            SelectedRvtPar = null;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Accepts only a leaf node; a category node (one with children) or no selection both leave
        /// SelectedRvtPar null.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                if (treeView1.SelectedNode.Nodes.Count == 0)
                    SelectedRvtPar = treeView1.SelectedNode;
                else
                    SelectedRvtPar = null;
            this.DialogResult = DialogResult.Cancel;
        }
            else
                SelectedRvtPar = null;

            // Whichever branch ran, the dialog closes with OK, so callers must check
            // SelectedRvtPar for null rather than rely on the dialog result alone.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Adds one root node per element kind present in the model, taken from the first matching
        /// element only, with one child node per parameter of that element. Kinds with no elements
        /// get no node. Roots appear in the order the queries run: columns, beams, footings,
        /// braces, non-structural instances, then wall foundations, floors, walls, roofs, MEP
        /// elements, railings, stairs, ramps, reinforcement, ceilings, hosted sweeps and
        /// topography.
        /// </summary>
        public void LoadParsFromRvtbModel()
        {
            // Element ids of family instances, split by structural type; only the first id in each
            // list is used later.
            List<ElementId> famBraceList = new List<ElementId>();
            List<ElementId> famBeamList = new List<ElementId>();
            List<ElementId> famFootingList = new List<ElementId>();
            List<ElementId> famColumnList = new List<ElementId>();
            List<ElementId> famNonStructuralList = new List<ElementId>();

            IList<Element> hWall;
            IList<Element> hFloor;
            IList<Element> hExtrusionRoof;
            IList<Element> hFootRoof;
            IList<Element> hRoofBase;
            IList<Element> hFlexDuct;
            IList<Element> hDuct;
            IList<Element> hPipe;
            IList<Element> hFlexPipe;
            IList<Element> hWire;
            IList<Element> hCableTrayConduit;
            IList<Element> hRailing;
            IList<Element> hStairs;
            IList<Element> hRamp;
            IList<Element> hArReinforce;
            IList<Element> hRebar;
            IList<Element> hCeiling;
            IList<Element> hHostedSweep;
            IList<Element> hTop;

            FilteredElementCollector collector;
            // Each query uses a new collector because OfClass and OfCategory narrow the collector
            // they are called on; reusing one would combine the filters of earlier queries.
            collector = new FilteredElementCollector(m_doc);
            // Each instance lands in at most one list because of the continue statements;
            // structural types not tested here are ignored.
            foreach (FamilyInstance el in collector.OfClass(typeof(FamilyInstance)).ToElements())
            {
                if (el.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Beam)
                {
                    famBeamList.Add(el.Id);
                    continue;
                }
                if (el.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Footing)
                {
                    famFootingList.Add(el.Id);
                    continue;
                }
                // Non-structural instances span many categories, yet only the first one found
                // supplies a node. For example, a model with doors and furniture gets a single
                // node named after the category of whichever instance the collector returned
                // first.
                if (el.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.NonStructural)
                {
                    famNonStructuralList.Add(el.Id);
                    continue;
                }
                if (el.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Column)
                {
                    famColumnList.Add(el.Id);
                    continue;
                }
                if (el.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Brace)
                {
                    famBraceList.Add(el.Id);
                    continue;
                }
            }
            // Sample pattern used by every block below: take the first element, add a root node
            // labelled with its category name, then add one child per parameter.
            if (famColumnList.Count != 0)
            {
                FamilyInstance fi = m_doc.GetElement(famColumnList[0]) as FamilyInstance;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                // Walks the element's whole parameter set; two parameters with the same definition
                // name produce two child nodes, since tree node collections accept duplicate text.
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            if (famBeamList.Count != 0)
            {
                FamilyInstance fi = m_doc.GetElement(famBeamList[0]) as FamilyInstance;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            if (famFootingList.Count != 0)
            {
                FamilyInstance fi = m_doc.GetElement(famFootingList[0]) as FamilyInstance;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            if (famBraceList.Count != 0)
            {
                FamilyInstance fi = m_doc.GetElement(famBraceList[0]) as FamilyInstance;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            if (famNonStructuralList.Count != 0)
            {
                FamilyInstance fi = m_doc.GetElement(famNonStructuralList[0]) as FamilyInstance;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            // The result goes into hFloor, which the next query overwrites; only the node added
            // here keeps the data.
            hFloor = collector.OfClass(typeof(WallFoundation)).ToElements();
            if (hFloor.Count != 0)
            {
                WallFoundation fi = hFloor[0] as WallFoundation;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hFloor = collector.OfClass(typeof(Floor)).ToElements();
            if (hFloor.Count != 0)
            {
                Floor fi = hFloor[0] as Floor;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hWall = collector.OfClass(typeof(Wall)).ToElements();
            if (hWall.Count != 0)
            {
                Wall fi = hWall[0] as Wall;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hExtrusionRoof = collector.OfClass(typeof(ExtrusionRoof)).ToElements();
            if (hExtrusionRoof.Count != 0)
            {
                ExtrusionRoof fi = hExtrusionRoof[0] as ExtrusionRoof;
                // Roof nodes append the element's ToString() text to the category name, so entries
                // from the three roof queries differ by more than the category name.
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString() + "(" + fi.ToString() + ")");
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hFootRoof = collector.OfClass(typeof(FootPrintRoof)).ToElements();
            if (hFootRoof.Count != 0)
            {
                FootPrintRoof fi = hFootRoof[0] as FootPrintRoof;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString() + "(" + fi.ToString() + ")");
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            // Queries RoofBase as its own class after the two specific roof classes, so its node
            // comes last among the roof entries.
            hRoofBase = collector.OfClass(typeof(RoofBase)).ToElements();
            if (hRoofBase.Count != 0)
            {
                RoofBase fi = hRoofBase[0] as RoofBase;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString() + "(" + fi.ToString() + ")");
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);            
            hFlexDuct = collector.OfClass(typeof(FlexDuct)).ToElements();
            if (hFlexDuct.Count != 0)
            {
                FlexDuct fi = hFlexDuct[0] as FlexDuct;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hDuct = collector.OfClass(typeof(Duct)).ToElements();
            if (hDuct.Count != 0)
            {
                Duct fi = hDuct[0] as Duct;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString() );
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hPipe = collector.OfClass(typeof(Pipe)).ToElements();
            if (hPipe.Count != 0)
            {
                Plumbing.Pipe fi = hPipe[0] as Plumbing.Pipe;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hFlexPipe = collector.OfClass(typeof(FlexPipe)).ToElements();
            if (hFlexPipe.Count != 0)
            {
                FlexPipe fi = hFlexPipe[0] as FlexPipe;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hWire = collector.OfClass(typeof(Wire)).ToElements();
            if (hWire.Count != 0)
            {
                Wire fi = hWire[0] as Wire;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hCableTrayConduit = collector.OfClass(typeof(CableTrayConduitBase)).ToElements();
            if (hCableTrayConduit.Count != 0)
            {
                CableTrayConduitBase fi = hCableTrayConduit[0] as CableTrayConduitBase;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hRailing = collector.OfClass(typeof(Architecture.Railing)).ToElements();
            if (hRailing.Count != 0)
            {
                Architecture.Railing fi = hRailing[0] as Architecture.Railing;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hStairs = collector.OfClass(typeof(Architecture.Stairs)).ToElements();
            if (hStairs.Count != 0)
            {
                Architecture.Stairs fi = hStairs[0] as Architecture.Stairs;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            // Ramps are selected by built-in category rather than by class, so the first hit is
            // handled as a plain Element using only members every element has.
            hRamp = collector.OfCategory(BuiltInCategory.OST_Ramps).ToElements();
            if (hRamp.Count != 0)
            {
                Autodesk.Revit.DB.Element fi = hRamp[0];
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hArReinforce = collector.OfClass(typeof(AreaReinforcement)).ToElements();
            if (hArReinforce.Count != 0)
            {
                AreaReinforcement fi = hArReinforce[0] as AreaReinforcement;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hRebar = collector.OfClass(typeof(Rebar)).ToElements();
            if (hRebar.Count != 0)
            {
                Rebar fi = hRebar[0] as Rebar;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hCeiling = collector.OfClass(typeof(Ceiling)).ToElements();
            if (hCeiling.Count != 0)
            {
                Ceiling fi = hCeiling[0] as Ceiling;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hHostedSweep = collector.OfClass(typeof(HostedSweep)).ToElements();
            if (hHostedSweep.Count != 0)
            {
                HostedSweep fi = hHostedSweep[0] as HostedSweep;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();

            collector = new FilteredElementCollector(m_doc);
            hTop = collector.OfClass(typeof(TopographySurface)).ToElements();
            if (hTop.Count != 0)
            {
                TopographySurface fi = hTop[0] as TopographySurface;
                var t = treeView1.Nodes.Add(fi.Category.Name.ToString());
                t.Name = fi.ToString();
                IEnumerator en = fi.Parameters.GetEnumerator();
                en.Reset();
                while (en.MoveNext())
                    t.Nodes.Add((en.Current as Parameter).Definition.Name).Name = fi.ToString();
            }
            collector.Dispose();
        }
        /// <summary>
        /// Runs once the form is first displayed; clearing both selections here means pressing OK
        /// without clicking a node leaves SelectedRvtPar null.
        /// </summary>
        private void RvtParamDlg_Shown(object sender, EventArgs e)
        {
            listBox1.SelectedItem = null;
            treeView1.SelectedNode = null;
        }

        /// <summary>
        /// Lays out controls from the form's outer Width and Height, which include the border; the
        /// list box keeps its top edge at 25.
        /// </summary>
        private void RvtParamDlg_ClientSizeChanged(object sender, EventArgs e)
        {
            listBox1.Width = this.Width - 40;
            // Integer division: for Height 540 the list gets 540 / 3 - 10 = 170.
            listBox1.Height = this.Height / 3 - 10;

            // With the list at top 25 and height 170, the tree starts at 195 + 32 = 227, leaving
            // room for label1 above it.
            treeView1.Top = listBox1.Bottom + 32;
            treeView1.Width = this.Width - 40;
            // Evaluated left to right as (2 * Height) / 3: for Height 540 this is 360 - 120 = 240,
            // so the tree ends at 467.
            treeView1.Height = 2 * this.Height / 3 - 120;

            label1.Top = treeView1.Top - 20;

            // Cancel is right-aligned: for Width 600 its left is 600 - 25 - 75 = 500, its top 467
            // + 9 = 476, and OK sits 20 pixels to its left at 405.
            button1.Left = this.Width - 25 - button1.Width;
            button1.Top = treeView1.Bottom + 9;
            button2.Left = button1.Left - 20 - button2.Width;
            button2.Top = button1.Top;
        }

        /// <summary>
        /// Removes the selected list entry and the matching Revit parameter record from the profile
        /// item for SelectedCLPar; any exception along the way is caught and shown as a message
        /// box.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The context menu is only shown with a selection, but this check still guards a click
            // with nothing selected.
            if (listBox1.SelectedItem == null) return;
            try
            {
                // Locates the profile item being edited; if SelectedCLPar is not in the profile,
                // nothing is removed from either the list or the profile.
                int i = ParamProfile.IndexOf(SelectedCLPar);
                if (i == -1)
                    return;
                string RvtPar, RvtClass;
                // Splits "Name (Class)" at the first " (". For "Length (Wall)", nameLength = 6, so RvtPar
                // = "Length". The class length is 13 - 6 - 3 = 4, starting at index 8, which gives
                // "Wall". The 3 accounts for the space, "(" and the closing ")".
                int nameLength = listBox1.SelectedItem.ToString().IndexOf(" (");
                // An entry without " (" gives nameLength -1, and allocating a negative-size array
                // throws OverflowException, which the catch block reports.
                char[] c = new char[nameLength];
                listBox1.SelectedItem.ToString().CopyTo(0, c, 0, nameLength);
                RvtPar = new string(c);
                c = new char[listBox1.SelectedItem.ToString().Length - nameLength - 3];
                listBox1.SelectedItem.ToString().CopyTo(nameLength + 2, c, 0, listBox1.SelectedItem.ToString().Length - nameLength - 3);
                RvtClass = new string(c);
                // A new record is built from the parsed text, so the profile entry is removed by
                // matching values rather than by holding the original object.
                var parRec = new RevitParRec ();
                parRec.ClassName = RvtClass;
                parRec.ParName = RvtPar;

                // The list entry is removed before the profile record, so if removal from the
                // profile throws, the entry is already gone from the list while the profile keeps
                // its record.
                listBox1.Items.Remove(listBox1.SelectedItem);
                ParamProfile.Items[i].RvtParList.Remove(parRec);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The context menu is not attached to the list box, so this handler opens it at the
        /// pointer position on right-click.
        /// </summary>
        private void listBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // The menu acts on the current SelectedItem, not on the item under the pointer, and
            // stays hidden when nothing is selected.
            if (e.Button == MouseButtons.Right)
                if (listBox1.SelectedItem != null)
                    this.contextMenuStrip1.Show(System.Windows.Forms.Cursor.Position);
        }
    }
}
