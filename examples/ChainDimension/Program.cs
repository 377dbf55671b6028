// Example host: does the CAD program's part for the chain-dimension command and no more. It makes a
// drawing (sheet scale 1:1, view at the origin) with a few vertices, runs the command as an add-in
// would, hands each point typed on standard input ("x y" in metres, one per line) to the stand-in as
// the user's click, and prints the drawing's dimensions when the command finishes.
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.InsertCheinDim;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

static class Program
{
    [STAThread]
    static void Main()
    {
        SldWorks swApp = new SldWorks();
        DrawingDoc drawing = new DrawingDoc(1, 1, 0, 0);
        foreach (double[] p in new[] { new[] { 0.02, 0.01 }, new[] { 0.05, 0.03 }, new[] { 0.09, 0.04 }, new[] { 0.12, 0.08 } })
        {
            drawing.Entities.Add(new Entity(drawing, swSelectType_e.swSelVERTICES, p[0], p[1]));
            Console.WriteLine("vertex at {0} {1}", p[0].ToString(CultureInfo.InvariantCulture), p[1].ToString(CultureInfo.InvariantCulture));
        }
        swApp.ActiveDoc = drawing;

        Control ui = new Control();
        _ = ui.Handle; // the window handle that BeginInvoke below needs
        InsertCheinDim command = new InsertCheinDim(swApp, "");
        command.CommandFinished += (s, e) =>
        {
            foreach (DisplayDimension d in drawing.Dimensions)
            {
                Console.WriteLine("{0} {1}", d.GetNameForSelection(), d.Value.ToString("0.####", CultureInfo.InvariantCulture));
            }
            Application.ExitThread();
        };
        if (!command.Run())
        {
            return;
        }

        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] xy = line.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                double x, y;
                if (xy.Length == 2 && double.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                    && double.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                {
                    ui.BeginInvoke((Action)(() => Console.WriteLine(swApp.Pick(x, y) ? "picked" : "nothing there")));
                }
            }
        });
        reader.IsBackground = true;
        reader.Start();
        Application.Run();
    }
}
