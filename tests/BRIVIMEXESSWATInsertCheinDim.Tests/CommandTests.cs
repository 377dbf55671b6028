/*
 * Runs the chain-dimension command on a SldWorks instance whose active DrawingDoc holds three
 * vertices, then drives the form it shows through Dialogs. The tests cover refusal without a
 * drawing, horizontal and vertical chains built from picks, 1-Back, closing with its confirmation,
 * and coordinate conversion. The constructor sets the user's toggles and selection filter, and the
 * tests check that the command changes them while picking and gives them back when picking ends or
 * the form closes.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.InsertCheinDim;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using Xunit;
using Command = BRIVIMEX.ES.SWAT.InsertCheinDim.InsertCheinDim;
using Message = BRIVIMEX.ES.SWAT.Common.Message;
using R = BRIVIMEX.ES.SWAT.InsertCheinDim.Properties.Resources;

namespace BRIVIMEX.ES.SWAT.Tests
{
    /// <summary>The chain-dimension command as an add-in runs it: new InsertCheinDim(...).Run().</summary>
    public class CommandTests
    {
        /// <summary>
        /// Preference ids the tests read and set with the toggle calls; they are used only as ids
        /// here.
        /// </summary>
        private const int CENTER_TEXT = 50, INPUT_DIALOG = 10;
        private readonly SldWorks swApp = new SldWorks();
        /// <summary>
        /// View origin (0.1, 0.2) and sheet scale 2:1, as the coordinate test reads them.
        /// </summary>
        private readonly DrawingDoc drawing = new DrawingDoc(2, 1, 0.1, 0.2);
        /// <summary>
        /// Counts CommandFinished events; a close is only counted once the user answers Yes.
        /// </summary>
        private int finished;

        public CommandTests()
        {
            swApp.ActiveDoc = drawing;
            // Vertices at (0.02, 0.01), (0.05, 0.025) and (0.09, 0.045), the points picked later.
            foreach (double x in new[] { 0.02, 0.05, 0.09 })
            {
                drawing.Entities.Add(new Entity(drawing, swSelectType_e.swSelVERTICES, x, x / 2));
            }
            // The user's own settings, which the command must give back.
            swApp.SetUserPreferenceToggle(INPUT_DIALOG, true);
            swApp.SetApplySelectionFilter(true);
            // The selection filter is on, with dimensions only; the command must restore this
            // after picking.
            swApp.SetSelectionFilters(new[] { (int)swSelectType_e.swSelDIMENSIONS }, true);
        }

        /// <summary>Runs the command and returns its form, shown in the task pane.</summary>
        private Form Run()
        {
            Command command = new Command(swApp, "");
            command.CommandFinished += (s, e) => finished++;
            // Run returns true once a drawing is active.
            Assert.True(command.Run());
            // Single() needs exactly one open command form, so each test closes its form in
            // finally.
            return Application.OpenForms.OfType<FrmInsertCheinDim>().Single();
        }

        [Fact]
        public void RunRefusesWhenNoDrawingIsActive()
        {
            // A part document is active instead of a drawing.
            swApp.ActiveDoc = new ModelDoc2(swDocumentTypes_e.swDocPART);
            Command command = new Command(swApp, "");
            bool ran = true;

            Assert.Equal(new[] { Message.NOT_DRAW_DOCUMENT }, Dialogs.Messages(() => ran = command.Run()));
            Assert.False(ran);
            Assert.Empty(Application.OpenForms.OfType<FrmInsertCheinDim>());
        }

        [Fact]
        public void PicksMakeAnAlignedChainAndTheUsersSettingsComeBack()
        {
            Form form = Run();
            try
            {
                // What the user had selected is cleared when picking starts.
                drawing.Entities[0].Select4(false, null);
                drawing.Entities[2].Select4(true, null);
                // Starting to pick flips the button to BTN_CHOICE_END, turns the document's
                // CENTER_TEXT toggle on and the INPUT_DIALOG toggle off.
                Dialogs.Click(form, "btnChoice_Click");
                Assert.Equal(R.BTN_CHOICE_END, Dialogs.Field<Button>(form, "btnChoice").Text);
                Assert.True(drawing.Extension.GetUserPreferenceToggle(CENTER_TEXT, 0));
                Assert.False(swApp.GetUserPreferenceToggle(INPUT_DIALOG));

                // Three picks give two horizontal dimensions: 0.05 - 0.02 = 0.03 and 0.09 - 0.05 =
                // 0.04, both with the same text height.
                Assert.True(swApp.Pick(0.02, 0.01) && swApp.Pick(0.05, 0.025) && swApp.Pick(0.09, 0.045));
                // The second click ends picking and restores the settings checked below.
                Dialogs.Click(form, "btnChoice_Click");

                Assert.Equal(new[] { "D1", "D2" }, drawing.Dimensions.Select(d => d.GetNameForSelection()));
                Assert.Equal(new[] { 0.03, 0.04 }, drawing.Dimensions.Select(d => Math.Round(d.Value, 6)));
                Assert.True(drawing.Dimensions.All(d => d.Horizontal && d.TextY == drawing.Dimensions[0].TextY));
                Assert.Equal(R.BTN_CHOICE_START, Dialogs.Field<Button>(form, "btnChoice").Text);
                Assert.False(drawing.Extension.GetUserPreferenceToggle(CENTER_TEXT, 0));
                Assert.True(swApp.GetUserPreferenceToggle(INPUT_DIALOG));
                Assert.True(swApp.GetApplySelectionFilter());
                Assert.Equal(new[] { (int)swSelectType_e.swSelDIMENSIONS }, (int[])swApp.GetSelectionFilters());

                // Picking has ended: a click no longer places a dimension.
                swApp.Pick(0.02, 0.01);
                Assert.Equal(2, drawing.Dimensions.Count);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void VerticalModeBackOneAndClosing()
        {
            Form form = Run();
            Dialogs.Field<RadioButton>(form, "rdoVirticalDimension").Checked = true;
            Dialogs.Click(form, "btnChoice_Click");
            swApp.Pick(0.02, 0.01);
            // After the first pick there is no dimension yet, so 1-Back stays disabled.
            Assert.False(Dialogs.Field<Button>(form, "btn1Back").Enabled);
            swApp.Pick(0.05, 0.025);
            swApp.Pick(0.09, 0.045);
            Assert.True(drawing.Dimensions.All(d => !d.Horizontal));
            // Vertical distances use y: 0.025 - 0.01 = 0.015 and 0.045 - 0.025 = 0.02.
            Assert.Equal(new[] { 0.015, 0.02 }, drawing.Dimensions.Select(d => Math.Round(d.Value, 6)));

            // After 1-Back the next pick measures from the pick now last in the chain.
            Dialogs.Click(form, "btn1Back_Click");
            swApp.Pick(0.09, 0.045);
            Assert.Equal(new[] { 0.015, 0.02 }, drawing.Dimensions.Select(d => Math.Round(d.Value, 6)));

            // 1-Back removes the dimensions, last first, never the first pick.
            Dialogs.Click(form, "btn1Back_Click");
            Dialogs.Click(form, "btn1Back_Click");
            Assert.Empty(drawing.Dimensions);
            Assert.False(Dialogs.Field<Button>(form, "btn1Back").Enabled);
            // Only the first pick remains in dimensionInfos.
            Assert.Single(Dialogs.Field<IList>(form, "dimensionInfos"));

            // Closing while picking asks first; No keeps the form open.
            Assert.Equal(new[] { R.MSG_002 }, Dialogs.Messages(() => Dialogs.Click(form, "btnClose_Click"), DialogResult.No));
            Assert.True(form.Visible);
            Assert.Equal(0, finished);
            TaskpaneView pane = Dialogs.Field<TaskpaneView>(form, "_taskPanelObject");
            Assert.NotEqual(0, pane.Window);
            // Answering Yes raises CommandFinished once, deletes the pane, closes the form and
            // clears CENTER_TEXT on both the app and the document.
            Assert.Equal(new[] { R.MSG_002 }, Dialogs.Messages(() => Dialogs.Click(form, "btnClose_Click"), DialogResult.Yes));
            Assert.Equal(1, finished);
            Assert.True(pane.Deleted);
            Assert.Empty(Application.OpenForms.OfType<FrmInsertCheinDim>());
            Assert.False(swApp.GetUserPreferenceToggle(CENTER_TEXT) || drawing.Extension.GetUserPreferenceToggle(CENTER_TEXT, 0));
        }

        [Fact]
        public void CoordinatesOfSketchItemsFollowTheViewAndTheSheetScale()
        {
            // A sketch segment at (0.04, 0.06), added before Run so the drawing already holds it.
            drawing.Entities.Add(new Entity(drawing, swSelectType_e.swSelSKETCHSEGS, 0.04, 0.06));
            Form form = Run();
            try
            {
                // Filter off, so the pick can select the sketch segment.
                swApp.SetApplySelectionFilter(false);
                swApp.Pick(0.04, 0.06);
                // Calls GetCoordinatesSwObject with 1, -1 and the type, rounding the result to 6
                // places.
                Func<swSelectType_e, double[]> at = type =>
                    ((double[])Dialogs.Call(form, "GetCoordinatesSwObject", 1, -1, (int)type)).Select(v => Math.Round(v, 6)).ToArray();

                // View at (0.1, 0.2), sheet scale 2:1.
                Assert.Equal(new[] { 0.04, 0.06 }, at(swSelectType_e.swSelEDGES));
                // Sketch segments: 0.04 / 2 + 0.1 = 0.12 and 0.06 / 2 + 0.2 = 0.23.
                Assert.Equal(new[] { 0.12, 0.23 }, at(swSelectType_e.swSelSKETCHSEGS));
                // Sketch points are twice that: 0.24 and 0.46.
                Assert.Equal(new[] { 0.24, 0.46 }, at(swSelectType_e.swSelSKETCHPOINTS));
                // Dimensions get (0, 0).
                Assert.Equal(new[] { 0.0, 0.0 }, at(swSelectType_e.swSelDIMENSIONS));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
