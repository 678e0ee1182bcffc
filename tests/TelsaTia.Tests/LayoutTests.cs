/*
 * Exercises the summary's chart grid, in which each slot Panel holds the chart container at
 * Controls[0], a ComboBox of charts at Controls[1] and a button opening the line display form at
 * Controls[2]. Shown and Choose read and set a slot through those indexes, so they break if the
 * slot's control order changes. The last test closes one RunningProgram with Yes to the exit
 * prompt, then starts another with true and checks that the tree, the slot choices and the window
 * bounds were restored.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using miroLio;
using TelsaTia.Performance;
using Xunit;

namespace TelsaTia.Tests
{
    // Chart slots, line display, and what is saved on close and restored at the next start.
    public class LayoutTests
    {
        static LineChartControl Shown(Panel a_Slot)
        {
            // SingleOrDefault gives null for an empty container and throws if it holds more than
            // one chart.
            return a_Slot.Controls[0].Controls.Cast<LineChartControl>().SingleOrDefault();
        }

        static void Choose(Panel a_Slot, string a_strChart)
        {
            ComboBox combo = (ComboBox)a_Slot.Controls[1];
            // Charts are matched by ToString, the name shown in the combo; Single throws if no
            // chart, or several, have that name.
            combo.SelectedItem = combo.Items.Cast<LineChartControl>().Single(c => c.ToString() == a_strChart);
        }

        [Fact]
        public void SlotTakesTheChosenChartButNotOneShownElsewhere()
        {
            using (RunningProgram program = new RunningProgram())
            {
                Panel slot = program.Slot(0, 0);
                Assert.Equal("System CPU Kernel, User, Idle", Shown(slot).ToString());
                // Slot (0,0)'s combo offers as many charts as the summary holds, including ones
                // shown in other slots.
                Assert.Equal(UI.Field<System.Collections.IList>(program.m_Summary, "m_lstLineChartCtrl").Count, ((ComboBox)slot.Controls[1]).Items.Count);

                Choose(slot, "Client SSL Traffic");
                Assert.Equal("Client SSL Traffic", Shown(slot).ToString());

                // EventQLen is already shown in slot (0,1), so choosing it here is refused: both
                // the shown chart and the combo text stay on Client SSL Traffic.
                Choose(slot, "EventQLen");
                Assert.Equal("Client SSL Traffic", Shown(slot).ToString());
                Assert.Equal("Client SSL Traffic", ((ComboBox)slot.Controls[1]).Text);
                Assert.Equal("EventQLen", Shown(program.Slot(0, 1)).ToString());
            }
        }

        [Fact]
        public void LineDisplayHidesAndShowsALineFromTheNextPollAndCloseKeepsTheLines()
        {
            using (StandIn standIn = new StandIn())
            using (RunningProgram program = new RunningProgram())
            {
                program.Connect(standIn);
                Panel slot = program.Slot(1, 3);
                LineChartControl chart = Shown(slot);
                Assert.Equal("Client Traffic", chart.ToString());
                LineChartColorDisplayForm display = UI.Field<LineChartColorDisplayForm>(program.m_Summary, "m_LineChartColorForm");
                ListView lines = UI.Field<ListView>(display, "ListView_Display");
                System.Collections.IList series = UI.Field<System.Collections.IList>(chart.m_LineChart, "m_LineSeries");
                // The request-size series is found through the chart's m_unReqSizeID so that its
                // Visible flag can be watched after saving.
                CLineSeries req = series.Cast<CLineSeries>().Single(l => l.Id == UI.Field<uint>(chart, "m_unReqSizeID"));

                ((Button)slot.Controls[2]).PerformClick();
                Assert.True(display.Visible);
                // The third column of each row holds the line's name.
                Assert.Equal(new[] { "Req", "Res" }, lines.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));

                // Each header paint keeps the one header checkbox and its state.
                using (System.Drawing.Graphics g = lines.CreateGraphics())
                {
                    // The paint args are built by hand so that the owner-draw handler can run
                    // without a real paint; the same args are reused for both calls.
                    DrawListViewColumnHeaderEventArgs paint = new DrawListViewColumnHeaderEventArgs(g, new System.Drawing.Rectangle(0, 0, 20, 20), 0, lines.Columns[0], ListViewItemStates.Default, System.Drawing.Color.Black, System.Drawing.Color.White, lines.Font);
                    UI.Call(display, "ListView_Display_DrawColumnHeader", lines, paint);
                    lines.Controls.OfType<CheckBox>().Single().Checked = false;
                    UI.Call(display, "ListView_Display_DrawColumnHeader", lines, paint);
                    Assert.False(lines.Controls.OfType<CheckBox>().Single().Checked);
                }

                lines.Items[0].Checked = false;
                UI.Call(display, "Button_Save_Click", null, System.EventArgs.Empty);
                Assert.False(display.Visible);
                // Saving hides the form at once, but the line disappears only with a later poll,
                // hence the pump.
                Assert.True(UI.Pump(() => !req.Visible, 5));

                ((Button)slot.Controls[2]).PerformClick();
                // Reopening shows the saved state, so the Req row comes back unchecked.
                Assert.False(lines.Items[0].Checked);
                lines.Items[0].Checked = true;
                UI.Call(display, "Button_Save_Click", null, System.EventArgs.Empty);
                Assert.True(UI.Pump(() => req.Visible, 5));

                // Unchecked, then closed without saving: the line stays as it was.
                ((Button)slot.Controls[2]).PerformClick();
                lines.Items[0].Checked = false;
                UI.Call(display, "OnButton_Close_Click", null, System.EventArgs.Empty);
                // The first line info still has m_LineDisplay true because closing without saving
                // discarded the unchecked row.
                Assert.True(chart.GetLineChartInfosArray()[0].m_LineDisplay);
            }
        }

        [Fact]
        public void ClosingSavesTheTreeSlotsAndWindowAndTheNextStartRestoresThem()
        {
            using (RunningProgram program = new RunningProgram())
            {
                TreeNode tnFolder = program.Add("OnCtxMenu_AddFolder", program.m_ServerList.GetRootNode());
                // EditGrid edits the node just added, so each call has to follow the matching Add.
                program.EditGrid("Name", "Seoul");
                program.Add("OnCtxMenu_AddServer", tnFolder);
                program.EditGrid("IP", "127.0.0.1");
                program.EditGrid("Port", "18080");
                Choose(program.Slot(2, 5), "Client SSL Traffic");
                program.m_Form.SetBounds(120, 90, 1100, 800);

                // Answering No to the exit prompt cancels the close, so the form stays visible;
                // answering Yes next lets the close write the options file under TEMP_PATH.
                UI.Answer("종료 확인", DialogResult.No);
                program.m_Form.Close();
                Assert.True(program.m_Form.Visible);

                UI.Answer("종료 확인", DialogResult.Yes);
                program.m_Form.Close();
                Assert.True(File.Exists(Path.Combine(RunningProgram.TEMP_PATH, wsCDefine.OPTIONS_FILENAME)));
            }

            // The second program, created with true, has to find what the first one saved.
            using (RunningProgram program = new RunningProgram(true))
            {
                TreeNode tnFolder = program.m_ServerList.GetRootNode().Nodes[0];
                Assert.Equal("Seoul", tnFolder.Text);
                ST_NODE_ITEM stServer = (ST_NODE_ITEM)tnFolder.Nodes[0].Tag;
                Assert.Equal("127.0.0.1", stServer.m_strHostKey);
                Assert.Equal((uint)18080, stServer.m_unHostPort);
                Assert.Equal("Client SSL Traffic", Shown(program.Slot(2, 5)).ToString());
                // The neighbouring slot (2,4) still shows Origin RPS, so restoring changed only
                // the chosen slot.
                Assert.Equal("Origin RPS", Shown(program.Slot(2, 4)).ToString());
                // Position and size are both restored exactly as set by SetBounds.
                Assert.Equal(new System.Drawing.Rectangle(120, 90, 1100, 800), program.m_Form.Bounds);
            }
        }
    }
}
