using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PowerGrid.Tests
{
    /// <summary>
    /// Plays the program's windows as a player does, on one UI thread: answers the dialogs that
    /// the code opens modally, reads the message boxes it shows, and clicks controls by name.
    /// </summary>
    static class Ui
    {
        /// <summary>The texts of the message boxes shown during the test, in order.</summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>The test's answer to each new window other than a message box.</summary>
        public static Action<Form> Answer;

        static readonly HashSet<Form> seen = new HashSet<Form>();
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static System.Windows.Forms.Timer timer;

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                timer = new System.Windows.Forms.Timer { Interval = 20 };
                timer.Tick += Tick;
                timer.Start();
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Runs a test on the UI thread, then closes every window it left open.</summary>
        public static void Run(Action test)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                Messages.Clear();
                Answer = null;
                try { test(); }
                catch (Exception e) { error = e; }
                Answer = null;
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    f.Dispose();
                // Lets what the test left queued (a closing message box, File > Exit's quit) go,
                // and finalizes the game's undisposed pictures and brushes while this thread waits:
                // libgdiplus can crash when the finalizer frees them while this thread draws.
                for (int i = 0; i < 10; i++)
                    Application.DoEvents();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                done.Set();
            });
            if (!done.Wait(TimeSpan.FromSeconds(120)))
                throw new TimeoutException("the test did not finish");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        static void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || f.IsDisposed || !seen.Add(f))
                    continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    // Mono's message box keeps its text in this field.
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.BeginInvoke((Action)f.Close);
                }
                else if (Answer != null)
                {
                    Action<Form> answer = Answer;
                    f.BeginInvoke((Action)(() => answer(f)));
                }
            }
        }

        /// <summary>Lets the windows run until done is true.</summary>
        public static void PumpUntil(Func<bool> done, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("the game did not get there");
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        /// <summary>Raises one of a control's own events (Click, MouseDown, DragDrop, ...).</summary>
        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault(f => !f.IsDisposed);
        }

        public static void Menu(Form1 form, string menu, string item)
        {
            ToolStripMenuItem top = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == menu);
            top.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == item).PerformClick();
        }

        /// <summary>A click on the map at a board position (tab-page coordinates, as the data files give them).</summary>
        public static void ClickMap(Form1 form, BoardMarker where)
        {
            PictureBox map = Find<PictureBox>(form, "pictureBox1");
            Raise(map, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, where.X + where.SizeX / 2, where.Y + where.SizeY / 2 - 20, 0));
        }

        public static void ClickMap(Form1 form, City city)
        {
            ClickMap(form, new BoardMarker(city.X, city.Y, city.SizeX, city.SizeY));
        }

        /// <summary>
        /// Starts the program as Program.Main does and answers its setup wizard: the human and the
        /// given seats' kinds (the others unchecked), the regions by name, the plant set and map by
        /// their radio buttons' names; then Begin Game.
        /// </summary>
        public static Form1 Begin(string[] kinds, string[] regions, string plants = "radioBtnOriginal", string map = "radioBtnUSMap800600")
        {
            Answer = f =>
            {
                GameSetupWizard wizard = f as GameSetupWizard;
                if (wizard == null)
                    return;
                Setup(wizard, kinds, regions, plants, map);
                Click(wizard, "btnNext");
            };
            Form1 form = new Form1();
            Answer = null;
            return form;
        }

        public static Player Human
        {
            get { return Form1.game.Players.Single(p => !(p is AIPlayer)); }
        }

        /// <summary>
        /// Plays the human seat the plain way until done is true: in an auction the computer
        /// started the human passes, on its own turn it bids the minimum on the first plant it
        /// may buy, it finishes buying at once but for a first city in the regions in play, and
        /// burns nothing; every finished auction is continued.
        /// </summary>
        public static void PlayHuman(Form1 form, Func<bool> done, int seconds = 60)
        {
            Answer = f =>
            {
                if (f is BurnResourcesPopup)
                    Click(f, "btnBurnResources");
            };
            PumpUntil(() =>
            {
                AuctionPlantPopup popup = Open<AuctionPlantPopup>();
                if (popup != null && Find<Button>(popup, "continueBtn").Enabled)
                    Click(popup, "continueBtn");
                else if (popup != null && Find<Button>(popup, "btnBid").Visible)
                {
                    PowerPlantCard plant = Form1.game.AvailablePlants.FirstOrDefault(p => p.Resource != Constants.ResourceType.Uranium && p.MinimumBid <= Human.Money);
                    if (Form1.game.PowerPlantUpForAuction != null || plant == null)
                        Click(popup, "btnPass");
                    else
                        BidMinimum(popup, plant);
                }
                else if (Find<Button>(form, "finishResourcesBtn").Enabled)
                    Click(form, "finishResourcesBtn");
                else if (Find<Button>(form, "finishCitiesBtn").Enabled)
                {
                    if (Human.Cities.Count == 0)
                        ClickMap(form, Form1.game.Cities.First(c => Form1.game.ActiveRegions.Contains(c.Region) && c.PlayerSlots[0] == null));
                    Click(form, "finishCitiesBtn");
                }
                return done();
            }, seconds);
        }

        /// <summary>Picks a plant in the human's own auction popup and bids its minimum.</summary>
        public static void BidMinimum(AuctionPlantPopup popup, PowerPlantCard plant)
        {
            // The popup shows the market sorted, plant_0 first.
            int index = Form1.game.VisiblePlants.OrderBy(p => p.MinimumBid).ToList().IndexOf(plant);
            Raise(Find<PictureBox>(popup, "plant_" + index), "OnClick", EventArgs.Empty);
            Click(popup, "btnBid");
        }

        public static void Setup(GameSetupWizard wizard, string[] kinds, string[] regions, string plants, string map)
        {
            for (int seat = 1; seat <= 5; seat++)
            {
                if (seat > 1)
                    Find<CheckBox>(wizard, "useComputer" + seat).Checked = seat <= kinds.Length;
                if (seat <= kinds.Length)
                    Find<ComboBox>(wizard, "cpuHumanBox" + seat).SelectedItem = kinds[seat - 1];
            }
            foreach (CheckBox box in new[] { "Purple", "Teal", "Red", "Yellow", "Brown", "Green" }.Select(region => Find<CheckBox>(wizard, "checkBox" + region)))
                box.Checked = regions.Contains(box.Text);
            Find<RadioButton>(wizard, plants).Checked = true;
            Find<RadioButton>(wizard, map).Checked = true;
        }
    }
}
