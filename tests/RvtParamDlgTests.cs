/*
 * Drives RvtParamDlg against the in-memory stub model with xUnit, covering the tree it loads, the
 * node it returns from Ок or Отмена, the removal of list entries through its Удалить menu item,
 * and the control layout after a resize. The picking tests show the form modally and press a
 * button from its Shown event. The removal tests reach the private menu item by reflection.
 * Parallel runs are switched off so the tests run one at a time.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Structure;
using MSDbPublish;
using RvtConverterUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RvtParamDlgTests
{
    /// <summary>
    /// Adds a family instance with the given category name and parameters and sets its structural
    /// type, which the expected tree order depends on.
    /// </summary>
    static FamilyInstance AddInstance(Document doc, string category, StructuralType type, params string[] pars)
    {
        FamilyInstance fi = doc.Add<FamilyInstance>(new Category(category), pars);
        fi.StructuralType = type;
        return fi;
    }

    static string[] Texts(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

    [Fact]
    public void Load_AddsOneNodePerKindInBlockOrder()
    {
        var doc = new Document();
        // Put into the model in the reverse of the tree's order.
        doc.Add<TopographySurface>(new Category("Topography"), "t");
        doc.Add<HostedSweep>(new Category("Sweep"), "t");
        doc.Add<Ceiling>(new Category("Ceiling"), "t");
        doc.Add<Rebar>(new Category("Rebar"), "t");
        doc.Add<AreaReinforcement>(new Category("AreaRein"), "t");
        // Ramps have no element class here and are told apart only by the built-in category
        // OST_Ramps.
        doc.Add<Element>(new Category("Ramp", BuiltInCategory.OST_Ramps), "t");
        doc.Add<Stairs>(new Category("Stairs"), "t");
        doc.Add<Railing>(new Category("Railing"), "t");
        doc.Add<CableTrayConduitBase>(new Category("Tray"), "t");
        doc.Add<Wire>(new Category("Wire"), "t");
        doc.Add<FlexPipe>(new Category("FlexPipe"), "t");
        doc.Add<Pipe>(new Category("Pipe"), "t");
        doc.Add<Duct>(new Category("Duct"), "t");
        doc.Add<FlexDuct>(new Category("FlexDuct"), "t");
        doc.Add<FootPrintRoof>(new Category("Roof"), "t");
        doc.Add<ExtrusionRoof>(new Category("Roof"), "t");
        doc.Add<Wall>(new Category("Wall"), "Length", "Height");
        // A second wall with other parameters: the expected tree still has one Wall node whose
        // children are the first wall's Length and Height.
        doc.Add<Wall>(new Category("Wall"), "Other");
        doc.Add<Floor>(new Category("Floor"), "t");
        doc.Add<WallFoundation>(new Category("Foundation"), "t");
        AddInstance(doc, "Door", StructuralType.NonStructural, "t");
        AddInstance(doc, "Brace", StructuralType.Brace, "t");
        AddInstance(doc, "Footing", StructuralType.Footing, "t");
        AddInstance(doc, "Beam", StructuralType.Beam, "t");
        AddInstance(doc, "Column", StructuralType.Column, "t");
        // Neither this framing instance nor the plain element below is in the expected list, so
        // the test requires both to be left out.
        AddInstance(doc, "Framing", StructuralType.UnknownFraming, "t");
        doc.Add<Element>(new Category("Other"), "t");

        var dlg = new RvtParamDlg(doc);

        Assert.Equal(new[] { "Column", "Beam", "Footing", "Brace", "Door", "Foundation", "Floor", "Wall",
            "Roof(Autodesk.Revit.DB.ExtrusionRoof)", "Roof(Autodesk.Revit.DB.FootPrintRoof)",
            "Roof(Autodesk.Revit.DB.FootPrintRoof)", "FlexDuct", "Duct", "Pipe", "FlexPipe", "Wire", "Tray",
            "Railing", "Stairs", "Ramp", "AreaRein", "Rebar", "Ceiling", "Sweep", "Topography" },
            Texts(dlg.treeView1.Nodes));
        // Index 7 counts Column, Beam, Footing, Brace, Door, Foundation and Floor before Wall.
        TreeNode wall = dlg.treeView1.Nodes[7];
        Assert.Equal(new[] { "Length", "Height" }, Texts(wall.Nodes));
        // A kind node and each of its parameter nodes carry the full class name as Name, the same
        // string RevitParRec.ClassName holds.
        Assert.Equal("Autodesk.Revit.DB.Wall", wall.Name);
        Assert.All(wall.Nodes.Cast<TreeNode>(), n => Assert.Equal("Autodesk.Revit.DB.Wall", n.Name));
    }

    [Fact]
    public void Load_EmptyModel_GivesEmptyTree()
    {
        Assert.Empty(new RvtParamDlg(new Document()).treeView1.Nodes);
    }

    static RvtParamDlg WallDialog()
    {
        var doc = new Document();
        doc.Add<Wall>(new Category("Wall"), "Length", "Height");
        return new RvtParamDlg(doc);
    }

    /// <summary>Shows the dialog, selects a node (or none) and presses the button with that text.</summary>
    static DialogResult ShowAndPress(RvtParamDlg dlg, TreeNode select, string button)
    {
        // Shown fires once the modal loop is running, so the click happens inside ShowDialog and
        // the result set by the button is what it returns.
        dlg.Shown += (s, e) =>
        {
            dlg.treeView1.SelectedNode = select;
            dlg.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        };
        return dlg.ShowDialog();
    }

    [Fact]
    public void Pick_OkOnLeaf_ReturnsThatParameter()
    {
        RvtParamDlg dlg = WallDialog();
        // The only top node is the wall kind; its second child is Height.
        TreeNode leaf = dlg.treeView1.Nodes[0].Nodes[1];
        Assert.Equal(DialogResult.OK, ShowAndPress(dlg, leaf, "Ок"));
        Assert.Same(leaf, dlg.SelectedRvtPar);
    }

    [Fact]
    public void Pick_GroupNodeNothingSelectedOrCancel_ReturnsNull()
    {
        RvtParamDlg dlg = WallDialog();
        // Ок on a kind node still closes with OK but returns no parameter; so does Ок with nothing
        // selected.
        Assert.Equal(DialogResult.OK, ShowAndPress(dlg, dlg.treeView1.Nodes[0], "Ок"));
        Assert.Null(dlg.SelectedRvtPar);

        dlg = WallDialog();
        Assert.Equal(DialogResult.OK, ShowAndPress(dlg, null, "Ок"));
        Assert.Null(dlg.SelectedRvtPar);

        dlg = WallDialog();
        // Отмена gives Cancel and null even with a leaf selected.
        Assert.Equal(DialogResult.Cancel, ShowAndPress(dlg, dlg.treeView1.Nodes[0].Nodes[0], "Отмена"));
        Assert.Null(dlg.SelectedRvtPar);
    }

    /// <summary>
    /// Records compare by class and parameter name, so a fresh Rec equals one already held in a
    /// profile.
    /// </summary>
    static RevitParRec Rec(string par) => new RevitParRec { ClassName = "Autodesk.Revit.DB.Wall", ParName = par };

    /// <summary>A dialog whose list and profile hold "Length" and "Height" of a wall.</summary>
    static RvtParamDlg RemoveDialog(ConvertProfile profile, CADLibParRec selected)
    {
        RvtParamDlg dlg = WallDialog();
        dlg.ParamProfile = profile;
        dlg.SelectedCLPar = selected;
        // List lines follow the order of the profile's records, so list index 0 stands for Length
        // and 1 for Height.
        dlg.listBox1.Items.Add("Length (Autodesk.Revit.DB.Wall)");
        dlg.listBox1.Items.Add("Height (Autodesk.Revit.DB.Wall)");
        return dlg;
    }

    static ConvertProfile Profile(CADLibParRec rec)
    {
        rec.RvtParList.AddRange(new[] { Rec("Length"), Rec("Height") });
        var profile = new ConvertProfile();
        // An empty entry goes first so the selected record sits at index 1; the assertions then
        // check that entry, not the first.
        profile.Items.Add(new CADLibParRec());
        profile.Items.Add(rec);
        return profile;
    }

    static void ClickRemove(RvtParamDlg dlg)
    {
        // The menu item is a private field read by reflection, so renaming toolStripMenuItem1
        // breaks this lookup.
        var item = (ToolStripMenuItem)typeof(RvtParamDlg)
            .GetField("toolStripMenuItem1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
        Assert.Equal("Удалить", item.Text);
        item.PerformClick();
    }

    [Fact]
    public void Remove_SelectedEntry_LeavesListAndProfile()
    {
        var rec = new CADLibParRec();
        ConvertProfile profile = Profile(rec);
        RvtParamDlg dlg = RemoveDialog(profile, rec);
        dlg.listBox1.SelectedIndex = 0;

        ClickRemove(dlg);

        Assert.Equal(new object[] { "Height (Autodesk.Revit.DB.Wall)" }, dlg.listBox1.Items.Cast<object>());
        // Only Height is left in the selected entry, found as Items[1].
        Assert.Equal(new[] { Rec("Height") }, profile.Items[1].RvtParList);
    }

    [Fact]
    public void Remove_RecordNotInProfileOrNothingSelected_RemovesNothing()
    {
        var rec = new CADLibParRec();
        ConvertProfile profile = Profile(rec);
        // The selected record is not in the profile, and even with Height selected the test
        // expects both list lines to stay.
        RvtParamDlg dlg = RemoveDialog(profile, new CADLibParRec());
        dlg.listBox1.SelectedIndex = 1;
        ClickRemove(dlg);
        Assert.Equal(2, dlg.listBox1.Items.Count);

        dlg = RemoveDialog(profile, rec);
        // No line is selected, since a new ListBox starts at SelectedIndex -1, and neither the
        // list nor the record may change.
        ClickRemove(dlg);
        Assert.Equal(2, dlg.listBox1.Items.Count);
        Assert.Equal(2, rec.RvtParList.Count);
    }

    [Fact]
    public void Resize_LaysOutControlsFromFormSize()
    {
        RvtParamDlg dlg = WallDialog();
        // For a 700 by 600 form, the list and tree come out 40 narrower, the label sits 20 above
        // the tree, and Ок is 95 left of Отмена on the row at 536.
        dlg.Size = new Size(700, 600);

        Assert.Equal(new Rectangle(12, 25, 660, 190), dlg.listBox1.Bounds);
        Assert.Equal(new Rectangle(12, 247, 660, 280), dlg.treeView1.Bounds);
        Label label = dlg.Controls.OfType<Label>().Single(l => l.Text == "Все параметры Revit-модели");
        Assert.Equal(227, label.Top);
        Button cancel = dlg.Controls.OfType<Button>().Single(b => b.Text == "Отмена");
        Button ok = dlg.Controls.OfType<Button>().Single(b => b.Text == "Ок");
        Assert.Equal(new Point(600, 536), cancel.Location);
        Assert.Equal(new Point(505, 536), ok.Location);
    }
}
