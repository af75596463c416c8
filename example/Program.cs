/*
 * Builds a small in-memory model of walls, framing, a door, a roof, a pipe and a ramp, plus a
 * conversion profile whose single CADLib entry maps two parameters of the first wall, then opens
 * RvtParamDlg on both. The dialog's list box is filled here with one line per mapped record, in
 * record order. After the modal dialog closes, the program prints the dialog result, the chosen
 * tree node and the records the profile still holds.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Structure;
using MSDbPublish;
using RvtConverterUI;

namespace RvtParamDlgExample
{
    /// <summary>Does the caller's part: a model, a profile and the list entries; then shows RvtParamDlg.</summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms dialogs run on a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var doc = new Document();
            var walls = new Category("Стены");
            Wall wall = doc.Add<Wall>(walls, "Длина", "Высота", "Толщина");
            doc.Add<Wall>(walls, "Длина", "Высота");
            // The tests rely on the structural type of each instance to place columns and beams in
            // separate blocks of the tree.
            doc.Add<FamilyInstance>(new Category("Несущие колонны"), "Марка", "Высота")
                .StructuralType = StructuralType.Column;
            doc.Add<FamilyInstance>(new Category("Каркас несущий"), "Марка", "Длина реза")
                .StructuralType = StructuralType.Beam;
            doc.Add<FamilyInstance>(new Category("Двери"), "Ширина", "Высота", "Марка");
            doc.Add<FootPrintRoof>(new Category("Крыши"), "Уклон", "Площадь");
            doc.Add<Pipe>(new Category("Трубы"), "Диаметр", "Длина", "Система");
            doc.Add<Element>(new Category("Пандусы", BuiltInCategory.OST_Ramps), "Ширина", "Уклон");

            var clPar = new CADLibParRec();
            // A stub element keeps object.ToString, so the class name stored here is the full type
            // name, Autodesk.Revit.DB.Wall.
            clPar.RvtParList.Add(new RevitParRec { ClassName = wall.ToString(), ParName = "Длина" });
            clPar.RvtParList.Add(new RevitParRec { ClassName = wall.ToString(), ParName = "Высота" });
            var profile = new ConvertProfile();
            profile.Items.Add(clPar);

            Application.EnableVisualStyles();
            var dlg = new RvtParamDlg(doc);
            dlg.ParamProfile = profile;
            dlg.SelectedCLPar = clPar;
            foreach (RevitParRec rec in clPar.RvtParList)
                dlg.listBox1.Items.Add(rec.ParName + " (" + rec.ClassName + ")");

            DialogResult result = dlg.ShowDialog();
            Console.WriteLine("DialogResult: " + result);
            Console.WriteLine(dlg.SelectedRvtPar == null
                ? "No parameter chosen"
                : "Chosen parameter: " + dlg.SelectedRvtPar.Text + " (" + dlg.SelectedRvtPar.Name + ")");
            Console.WriteLine("Profile entries left:");
            // Items[0] is clPar, so this prints whatever the dialog's remove command left of its
            // records.
            foreach (RevitParRec rec in profile.Items[0].RvtParList)
                Console.WriteLine("  " + rec.ParName + " (" + rec.ClassName + ")");
        }
    }
}
