/*
 * Holds the current map State (heights, objects and markers) and stacks of earlier states, and
 * runs the panel's commands on it. Execute copies the current state and dispatches on the command
 * type to a command method, which parses its parameters through Param and edits the copy. On
 * success Commit pushes the old state onto the undo stack, clears redo and installs the copy. A
 * CommandException from any step leaves the state untouched and goes to the observer's Error. Cell
 * choice goes through Cells, FreeLand and Pick, which share one Random. The observer must be set
 * before any command, undo or redo runs, as each one calls it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PopGen
{
    /// <summary>
    /// Holds the map and carries out the commands on it. Every change is told to one observer,
    /// and every command that succeeds is one undo step.
    /// </summary>
    public class Generator
    {
        //--- Types ---
        /// <summary>
        /// Receives every change the generator makes; the map window registers one.
        /// </summary>
        public abstract class Observer
        {
            /// <summary>
            /// Commit calls UpdatePreview when heights changed and UpdateLayers when only objects
            /// or markers did; Undo and Redo always call UpdatePreview.
            /// </summary>
            public abstract void UpdatePreview();
            public abstract void UpdateLayers();
            /// <summary>
            /// Receives 0 when work starts, a fraction inside the longer loops, and 1 at commit;
            /// after an error it stays at its last value.
            /// </summary>
            public abstract void UpdateProgress(float progress);
            public abstract void WriteLog(string log);
            /// <summary>
            /// Called with a CommandException's message, or by Remove when there is no selection;
            /// in both cases no state is committed.
            /// </summary>
            public abstract void Error(string message);
            /// <summary>
            /// The flags say whether the undo and the redo stack hold at least one state.
            /// </summary>
            public abstract void SetUndoRedo(bool undoable, bool redoable);
        }

        /// <summary>
        /// One object on one cell. Tribe 4 means no tribe; a stone head also keeps its trigger
        /// values (trigger, occurrences, followers, seconds).
        /// </summary>
        public class MapObject
        {
            /// <summary>
            /// Type 6 with model 1 is what IsSite counts as a reincarnation site, and type 6 with
            /// model 2 is what IsHead counts as a stone head.
            /// </summary>
            public int _type;
            public int _model;
            public int _tribe;
            /// <summary>
            /// Every command places objects only on cells that FreeLand reports as empty land.
            /// </summary>
            public Point _cell;
            /// <summary>
            /// Stays null except on stone heads made by Head, which stores parameters 1 to 4 here.
            /// </summary>
            public int[] _trigger;

            public MapObject(int type, int model, int tribe, Point cell)
            {
                this._type = type;
                this._model = model;
                this._tribe = tribe;
                this._cell = cell;
            }
        }

        /// <summary>
        /// A whole map; the undo and redo stacks keep states like this one.
        /// </summary>
        public class State
        {
            /// <summary>
            /// Indexed [x, y]. A value of 0 is water and anything above is land; the commands keep
            /// every value within 0..1023.
            /// </summary>
            public int[,] _heights = new int[Generator.MapSize, Generator.MapSize];
            public List<MapObject> _objects = new List<MapObject>();
            /// <summary>
            /// Markers keeps this list free of duplicate cells and no longer than MaxMarkers.
            /// </summary>
            public List<Point> _markers = new List<Point>();

            public State Copy()
            {
                // Objects are never changed once placed, so the copy may share them.
                State copy = new State();
                // The heights are cloned and the lists are new, so Smooth, Bump, Add and RemoveAll
                // on the copy cannot reach a state kept on a stack; Point is a struct, so the
                // markers are copied by value.
                copy._heights = (int[,])this._heights.Clone();
                copy._objects.AddRange(this._objects);
                copy._markers.AddRange(this._markers);
                return copy;
            }
        }

        /// <summary>
        /// A command that cannot run; its message is shown through Observer.Error.
        /// </summary>
        private class CommandException : Exception
        {
            public CommandException(string message) : base(message)
            {
            }
        }

        //--- Constants ---
        public const int MapSize = 128;
        /// <summary>
        /// Markers refuses any command that would take the list past this count.
        /// </summary>
        public const int MaxMarkers = 256;
        /// <summary>
        /// Used for trees, wildies, stone heads and discoveries; Objects accepts it as its highest
        /// tribe value.
        /// </summary>
        public const int NoTribe = 4;

        // Building models in the order of the Build parameters, Small to Balloon.
        private static readonly int[] BuildingModels = { 1, 2, 3, 4, 7, 5, 8, 6, 13, 15 };

        //--- Fields ---
        public Observer _observer;
        /// <summary>
        /// Replaced whole by Commit, Undo and Redo, never edited in place, so a state pushed onto a
        /// stack keeps its contents.
        /// </summary>
        public State _state = new State();
        /// <summary>
        /// The one source of chance for Pick, Bump, Trees and Scatter.
        /// </summary>
        public Random _random = new Random();
        /// <summary>
        /// The state before each committed change, with the most recent on top.
        /// </summary>
        public Stack<State> _undo = new Stack<State>();
        /// <summary>
        /// States left by Undo, with the most recent on top; Commit empties it.
        /// </summary>
        public Stack<State> _redo = new Stack<State>();

        //--- Methods ---
        public void Execute(Command cmd, bool[,] area)
        {
            // Reset first, so the bar does not show the end of the previous command.
            this._observer.UpdateProgress(0f);
            // The command works on a copy, so one that fails leaves the map as it was.
            State next = this._state.Copy();
            string log;
            try
            {
                // Each case parses its own parameters and returns the line that Commit writes to
                // the log.
                switch (cmd._type)
                {
                    case Command.Type.CMD_FILL:
                        log = this.Fill(cmd, next);
                        break;
                    case Command.Type.CMD_ISLAND:
                        log = this.Island(cmd, area, next);
                        break;
                    case Command.Type.CMD_SMOOTH:
                        log = this.Smooth(cmd, next);
                        break;
                    case Command.Type.CMD_BUMP:
                        log = this.Bump(cmd, next);
                        break;
                    case Command.Type.CMD_RSGEN:
                        log = this.ReincarnationSite(cmd, next);
                        break;
                    case Command.Type.CMD_BUILD:
                        log = this.Build(cmd, next);
                        break;
                    case Command.Type.CMD_HEAD:
                        log = this.Head(cmd, next);
                        break;
                    case Command.Type.CMD_OBJECT:
                        log = this.Objects(cmd, area, next);
                        break;
                    case Command.Type.CMD_TREES:
                        log = this.Trees(cmd, next);
                        break;
                    case Command.Type.CMD_WILDIES:
                        log = this.Wildies(cmd, next);
                        break;
                    case Command.Type.CMD_MARKER:
                        log = this.Markers(cmd, area, next);
                        break;
                    default:
                        // Reached by a type value outside the enum's members.
                        throw new CommandException("Unknown command " + cmd._type + ".");
                }
            }
            catch (CommandException ex)
            {
                // The copy is dropped, and the undo and redo stacks and the buttons are left as
                // they were.
                this._observer.Error(ex.Message);
                return;
            }
            // Fill, Island, Smooth and Bump are the commands that change heights.
            this.Commit(next, cmd._type <= Command.Type.CMD_BUMP, log);
        }

        /// <summary>
        /// Types: 1 sinks the land, 2 deletes the objects and 4 the markers in the selected cells.
        /// </summary>
        public void Remove(int types, bool[,] area)
        {
            // Checked before any copy is made, so no undo step is created.
            if (area == null)
            {
                this._observer.Error("Nothing is selected.");
                return;
            }
            this._observer.UpdateProgress(0f);
            State next = this._state.Copy();
            // Every selected cell; its count goes into the log whether or not anything changed
            // there.
            List<Point> cells = Generator.Cells(area, (x, y) => true);
            if ((types & 1) != 0)
            {
                foreach (Point c in cells)
                {
                    next._heights[c.X, c.Y] = 0;
                }
            }
            if ((types & 2) != 0)
            {
                // An object goes when its cell is selected; objects outside the selection are
                // kept.
                next._objects.RemoveAll(o => area[o._cell.X, o._cell.Y]);
            }
            if ((types & 4) != 0)
            {
                next._markers.RemoveAll(m => area[m.X, m.Y]);
            }
            // Types 5 give " land markers", and so "Removed land markers in 12 cells." for 12
            // selected cells; types 0 give an empty list of kinds but still commit an undo step.
            string what = ((types & 1) != 0 ? " land" : "") + ((types & 2) != 0 ? " objects" : "") + ((types & 4) != 0 ? " markers" : "");
            // Only sinking land changes heights, which picks UpdatePreview over UpdateLayers.
            this.Commit(next, (types & 1) != 0, "Removed" + what + " in " + cells.Count + " cells.");
        }

        public void Undo()
        {
            // The current state goes onto redo so Redo can return to it, which is why redo is
            // reported as available.
            this._redo.Push(this._state);
            this._state = this._undo.Pop();
            this._observer.UpdatePreview();
            this._observer.SetUndoRedo(this._undo.Count > 0, true);
        }

        public void Redo()
        {
            // Mirrors Undo: the current state goes back onto undo, which is therefore known to be
            // non-empty.
            this._undo.Push(this._state);
            this._state = this._redo.Pop();
            this._observer.UpdatePreview();
            this._observer.SetUndoRedo(true, this._redo.Count > 0);
        }

        private void Commit(State next, bool heights, string log)
        {
            // The state being replaced becomes the one Undo returns to.
            this._undo.Push(this._state);
            // A new change ends the line of states that Redo could walk back to.
            this._redo.Clear();
            this._state = next;
            if (heights)
            {
                this._observer.UpdatePreview();
            }
            else
            {
                this._observer.UpdateLayers();
            }
            this._observer.WriteLog(log);
            this._observer.UpdateProgress(1f);
            // Undo has just received a state and redo has just been emptied.
            this._observer.SetUndoRedo(true, false);
        }

        //--- Commands ---
        private string Fill(Command cmd, State s)
        {
            // A height of 0 turns the whole map into water.
            int height = Generator.Param(cmd, 1, 0, 1023);
            // With no area and a test that always passes, this gives all 16384 cells.
            foreach (Point c in Generator.Cells(null, (x, y) => true))
            {
                s._heights[c.X, c.Y] = height;
            }
            return "Fill: every cell set to height " + height + ".";
        }

        private string Island(Command cmd, bool[,] area, State s)
        {
            int number = Generator.Param(cmd, 1, 0, int.MaxValue);
            int type = Generator.Param(cmd, 2, 0, 1);
            int size = Generator.Param(cmd, 3, 1, 64);
            int height = Generator.Param(cmd, 4, 1, 1023);
            // Either the whole map or the selection; the list is built once and, since Pick only
            // reorders it, every island draws from the same cells.
            List<Point> centres = Generator.Cells(Generator.Area(cmd, 5, area), (x, y) => true);
            for (int i = 0; i < number; i++)
            {
                // One random centre per island; the same centre may be drawn again for a later
                // island.
                Point centre = this.Pick(centres, 1)[0];
                for (int dy = -size; dy <= size; dy++)
                {
                    for (int dx = -size; dx <= size; dx++)
                    {
                        double dist = Math.Sqrt(dx * dx + dy * dy);
                        // Only offsets inside the circle of radius size are touched, so the island
                        // is a disc.
                        if (dist <= size)
                        {
                            // A hill falls linearly towards the rim, but stays land up to it.
                            int h = type == 1 ? height : Math.Max(1, (int)Math.Round(height * (size - dist) / size));
                            int x = Program.Wrap(centre.X + dx, Generator.MapSize);
                            int y = Program.Wrap(centre.Y + dy, Generator.MapSize);
                            // Overlapping islands never lower each other; each cell keeps the
                            // higher value.
                            s._heights[x, y] = Math.Max(s._heights[x, y], h);
                        }
                    }
                }
                this._observer.UpdateProgress((i + 1f) / number);
            }
            return "Island: " + number + (type == 1 ? " plateaus" : " hills") + " of size " + size + " raised to " + height + ".";
        }

        private string Smooth(Command cmd, State s)
        {
            int repeat = Generator.Param(cmd, 1, 1, 100);
            int mode = Generator.Param(cmd, 2, 0, 1);
            for (int pass = 0; pass < repeat; pass++)
            {
                // Each pass reads from this snapshot, so cells already smoothed in the pass do not
                // feed their neighbours.
                int[,] old = (int[,])s._heights.Clone();
                for (int y = 0; y < Generator.MapSize; y++)
                {
                    for (int x = 0; x < Generator.MapSize; x++)
                    {
                        int sum = 0;
                        for (int dy = -1; dy <= 1; dy++)
                        {
                            for (int dx = -1; dx <= 1; dx++)
                            {
                                // Sums the 3 x 3 block around the cell, the cell included, on the
                                // wrapped map.
                                sum += old[Program.Wrap(x + dx, Generator.MapSize), Program.Wrap(y + dy, Generator.MapSize)];
                            }
                        }
                        // Adding 4 before dividing by 9 rounds to the nearest value: a sum of 13
                        // gives 1, and a sum of 14 gives 2.
                        int mean = (sum + 4) / 9;
                        // Mode 1 keeps the coast where it is: water stays water, land stays land.
                        if (mode == 0)
                        {
                            // In mode 0 every cell takes the mean, so water beside land can rise
                            // and low land can fall to 0.
                            s._heights[x, y] = mean;
                        }
                        else if (old[x, y] > 0)
                        {
                            // In mode 1 water cells are skipped and land is kept at least 1.
                            s._heights[x, y] = Math.Max(1, mean);
                        }
                    }
                }
                this._observer.UpdateProgress((pass + 1f) / repeat);
            }
            return "Smooth: " + repeat + " passes" + (mode == 1 ? " over the land." : ".");
        }

        private string Bump(Command cmd, State s)
        {
            int size = Generator.Param(cmd, 1, 1, Generator.MapSize);
            int min = Generator.Param(cmd, 2, -1023, 1023);
            int max = Generator.Param(cmd, 3, -1023, 1023);
            if (min > max)
            {
                // Checked before any block is changed, so the map is left untouched.
                throw new CommandException("Min Delta must not be above Max Delta.");
            }
            // The map is cut into size x size blocks from the top left; with size 50 they start at
            // 0, 50 and 100, and the last ones are only 28 cells across.
            for (int by = 0; by < Generator.MapSize; by += size)
            {
                for (int bx = 0; bx < Generator.MapSize; bx += size)
                {
                    // One delta per block, from min to max inclusive, because the upper bound of
                    // Next is exclusive.
                    int delta = this._random.Next(min, max + 1);
                    for (int y = by; y < Math.Min(by + size, Generator.MapSize); y++)
                    {
                        for (int x = bx; x < Math.Min(bx + size, Generator.MapSize); x++)
                        {
                            // Water is never bumped, and land is clamped to 1..1023, so a bump
                            // never turns land into water.
                            if (s._heights[x, y] > 0)
                            {
                                s._heights[x, y] = Math.Min(Math.Max(s._heights[x, y] + delta, 1), 1023);
                            }
                        }
                    }
                }
            }
            return "Bump: " + size + " x " + size + " blocks moved by " + min + " to " + max + ".";
        }

        private string ReincarnationSite(Command cmd, State s)
        {
            // A site needs a real tribe, so NoTribe is outside the range.
            int tribe = Generator.Param(cmd, 1, 0, 3);
            int followers = Generator.Param(cmd, 2, 0, int.MaxValue);
            int model = Generator.Param(cmd, 3, 0, int.MaxValue);
            int minSiteDist = Generator.Param(cmd, 4, 0, int.MaxValue);
            List<MapObject> sites = s._objects.FindAll(Generator.IsSite);
            // A tribe can have only one site.
            if (sites.Exists(o => o._tribe == tribe))
            {
                throw new CommandException("Tribe " + tribe + " has a reincarnation site already.");
            }
            // Free land at least minSiteDist from every existing site; if there is none, Pick
            // reports that there are too few cells.
            Point site = this.Pick(Generator.FreeLand(s, null).FindAll(c => sites.TrueForAll(o => Generator.Distance(c, o._cell) >= minSiteDist)), 1)[0];
            // Type 6 with model 1 is exactly what IsSite tests for.
            s._objects.Add(new MapObject(6, 1, tribe, site));
            // The followers stand on the free land nearest to their site.
            List<Point> near = Generator.FreeLand(s, null);
            // Sorted by wrapped distance, so the nearest cells come first; cells at equal distance
            // have no set order.
            near.Sort((a, b) => Generator.Distance(a, site).CompareTo(Generator.Distance(b, site)));
            // Checked before GetRange, so a shortage becomes a CommandException with counts
            // instead of an argument error.
            Generator.Enough(near, followers);
            foreach (Point c in near.GetRange(0, followers))
            {
                s._objects.Add(new MapObject(1, model, tribe, c));
            }
            return "RSGen: site of tribe " + tribe + " at " + site.X + ", " + site.Y + " with " + followers + " followers.";
        }

        private string Build(Command cmd, State s)
        {
            int tribe = Generator.Param(cmd, 1, 0, 3);
            int[] counts = new int[Generator.BuildingModels.Length];
            // Ten counts of up to int.MaxValue could overflow an int, so the sum is kept in a long
            // for the check against the free cells.
            long total = 0;
            for (int i = 0; i < counts.Length; i++)
            {
                // Parameters 2 to 11 hold one count for each entry of BuildingModels, in that
                // order.
                counts[i] = Generator.Param(cmd, i + 2, 0, int.MaxValue);
                total += counts[i];
            }
            int maxSiteDist = Generator.Param(cmd, 12, 0, int.MaxValue);
            // Build needs the tribe's site, which RSGen places.
            MapObject site = s._objects.Find(o => Generator.IsSite(o) && o._tribe == tribe);
            if (site == null)
            {
                throw new CommandException("Tribe " + tribe + " has no reincarnation site.");
            }
            // Free land within maxSiteDist of the site, the bound included.
            List<Point> cells = Generator.FreeLand(s, null).FindAll(c => Generator.Distance(c, site._cell) <= maxSiteDist);
            Generator.Enough(cells, total);
            // After Enough, total is at most the number of cells, so the cast to int cannot
            // overflow.
            List<Point> picked = this.Pick(cells, (int)total);
            int next = 0;
            for (int i = 0; i < counts.Length; i++)
            {
                for (int n = 0; n < counts[i]; n++)
                {
                    // The counts are laid in model order over the shuffled cells: counts of 2 and
                    // 1 give picked[0] and picked[1] the first model and picked[2] the second.
                    s._objects.Add(new MapObject(2, Generator.BuildingModels[i], tribe, picked[next++]));
                }
            }
            return "Build: " + total + " buildings for tribe " + tribe + ".";
        }

        private string Head(Command cmd, State s)
        {
            int[] trigger = new int[4];
            for (int i = 0; i < trigger.Length; i++)
            {
                trigger[i] = Generator.Param(cmd, i + 1, 0, int.MaxValue);
            }
            int discoveryType = Generator.Param(cmd, 5, 1, 11);
            int discoveryModel = Generator.Param(cmd, 6, 0, int.MaxValue);
            int minHeadDist = Generator.Param(cmd, 7, 0, int.MaxValue);
            int minSiteDist = Generator.Param(cmd, 8, 0, int.MaxValue);
            // Taken before the head and discovery are added, which is why isFree is used rather
            // than a fresh FreeLand.
            List<Point> free = Generator.FreeLand(s, null);
            bool[,] isFree = new bool[Generator.MapSize, Generator.MapSize];
            free.ForEach(c => isFree[c.X, c.Y] = true);
            List<MapObject> heads = s._objects.FindAll(Generator.IsHead);
            List<MapObject> sites = s._objects.FindAll(Generator.IsSite);
            // Only a cell with free land beside it has room for the discovery.
            List<Point> cells = free.FindAll(c => Generator.Neighbours(c).Exists(n => isFree[n.X, n.Y])
                && heads.TrueForAll(o => Generator.Distance(c, o._cell) >= minHeadDist)
                && sites.TrueForAll(o => Generator.Distance(c, o._cell) >= minSiteDist));
            // Pick reports that there are too few cells when no cell meets all three conditions.
            Point head = this.Pick(cells, 1)[0];
            // The filter on cells ensures the head has at least one free neighbour, so this pick
            // always finds one.
            Point discovery = this.Pick(Generator.Neighbours(head).FindAll(n => isFree[n.X, n.Y]), 1)[0];
            // Type 6 with model 2 is what IsHead counts as a stone head, so later Head commands
            // keep their distance from it.
            MapObject stone = new MapObject(6, 2, Generator.NoTribe, head);
            stone._trigger = trigger;
            s._objects.Add(stone);
            s._objects.Add(new MapObject(discoveryType, discoveryModel, Generator.NoTribe, discovery));
            return "Head: stone head at " + head.X + ", " + head.Y + ", its discovery at " + discovery.X + ", " + discovery.Y + ".";
        }

        private string Objects(Command cmd, bool[,] area, State s)
        {
            int number = Generator.Param(cmd, 1, 0, int.MaxValue);
            int model = Generator.Param(cmd, 2, 0, int.MaxValue);
            int type = Generator.Param(cmd, 3, 1, 11);
            int tribe = Generator.Param(cmd, 4, 0, Generator.NoTribe);
            // Distinct free land cells, limited to the selection when Area is 1; if there are
            // fewer than number, the command fails and nothing is placed.
            foreach (Point c in this.Pick(Generator.FreeLand(s, Generator.Area(cmd, 5, area)), number))
            {
                s._objects.Add(new MapObject(type, model, tribe, c));
            }
            return "Object: " + number + " objects of type " + type + ", model " + model + ".";
        }

        private string Trees(Command cmd, State s)
        {
            int percent = Generator.Param(cmd, 1, 0, 100);
            // Each tree takes one of these three models, chosen with equal chance.
            int[] trees = { Generator.Param(cmd, 2, 0, int.MaxValue), Generator.Param(cmd, 3, 0, int.MaxValue), Generator.Param(cmd, 4, 0, int.MaxValue) };
            int maxWaterDist = Generator.Param(cmd, 5, 0, int.MaxValue);
            int placed = this.Scatter(s, percent, maxWaterDist, c => new MapObject(5, trees[this._random.Next(trees.Length)], Generator.NoTribe, c));
            return "Trees: " + placed + " trees planted.";
        }

        private string Wildies(Command cmd, State s)
        {
            int percent = Generator.Param(cmd, 1, 0, 100);
            int maxWaterDist = Generator.Param(cmd, 2, 0, int.MaxValue);
            // Wildies use type 1 and model 1 with no tribe.
            int placed = this.Scatter(s, percent, maxWaterDist, c => new MapObject(1, 1, Generator.NoTribe, c));
            return "Wildies: " + placed + " wild persons placed.";
        }

        private string Markers(Command cmd, bool[,] area, State s)
        {
            int number = Generator.Param(cmd, 1, 0, Generator.MaxMarkers);
            bool[,] selection = Generator.Area(cmd, 2, area);
            // With 250 markers already placed, asking for 10 gives 260, which is over 256 and
            // fails.
            if (s._markers.Count + number > Generator.MaxMarkers)
            {
                throw new CommandException("A map holds at most " + Generator.MaxMarkers + " markers; it has " + s._markers.Count + ".");
            }
            // New markers avoid any cell that already holds one, so the list never holds a cell
            // twice.
            bool[,] marked = new bool[Generator.MapSize, Generator.MapSize];
            s._markers.ForEach(m => marked[m.X, m.Y] = true);
            s._markers.AddRange(this.Pick(Generator.Cells(selection, (x, y) => !marked[x, y]), number));
            return "Marker: " + number + " markers placed.";
        }

        //--- Helpers ---
        /// <summary>
        /// Reads parameter n, counted from 1 as the labels are, and checks that it lies in
        /// min..max. Every command parses its parameters here.
        /// </summary>
        private static int Param(Command cmd, int n, int min, int max)
        {
            int value;
            // Parameters are counted from 1, so parameter n is stored at index n - 1.
            if (!int.TryParse(cmd._params[n - 1], out value))
            {
                throw new CommandException("Parameter " + n + " must be a whole number.");
            }
            // Both bounds are inclusive.
            if (value < min || value > max)
            {
                throw new CommandException("Parameter " + n + " must be from " + min + " to " + max + ".");
            }
            return value;
        }

        /// <summary>
        /// The Area parameter: 1 limits the command to the selection, which must then exist.
        /// </summary>
        private static bool[,] Area(Command cmd, int n, bool[,] area)
        {
            // A value of 0 gives null, which Cells and FreeLand read as the whole map rather than
            // as an empty selection.
            if (Generator.Param(cmd, n, 0, 1) == 0)
            {
                return null;
            }
            if (area == null)
            {
                throw new CommandException("Nothing is selected.");
            }
            return area;
        }

        /// <summary>
        /// The cells, inside area when one is given, that pass the test.
        /// </summary>
        private static List<Point> Cells(bool[,] area, Func<int, int, bool> test)
        {
            List<Point> cells = new List<Point>();
            // Rows are walked top to bottom, so the list is ordered by y and then x; Pick and the
            // sort in ReincarnationSite reorder it where order matters.
            for (int y = 0; y < Generator.MapSize; y++)
            {
                for (int x = 0; x < Generator.MapSize; x++)
                {
                    if ((area == null || area[x, y]) && test(x, y))
                    {
                        cells.Add(new Point(x, y));
                    }
                }
            }
            return cells;
        }

        /// <summary>
        /// Land cells that hold no object, inside area when one is given.
        /// </summary>
        private static List<Point> FreeLand(State s, bool[,] area)
        {
            bool[,] occupied = new bool[Generator.MapSize, Generator.MapSize];
            // A cell holding any object counts as occupied, whatever its type.
            s._objects.ForEach(o => occupied[o._cell.X, o._cell.Y] = true);
            return Generator.Cells(area, (x, y) => s._heights[x, y] > 0 && !occupied[x, y]);
        }

        /// <summary>
        /// The eight cells around c, with the coordinates passed through Program.Wrap so that cells
        /// on the map's edge also have eight.
        /// </summary>
        private static List<Point> Neighbours(Point c)
        {
            List<Point> cells = new List<Point>();
            for (int dy = -1; dy <= 1; dy++)
            {
                for (int dx = -1; dx <= 1; dx++)
                {
                    if (dx != 0 || dy != 0)
                    {
                        cells.Add(new Point(Program.Wrap(c.X + dx, Generator.MapSize), Program.Wrap(c.Y + dy, Generator.MapSize)));
                    }
                }
            }
            return cells;
        }

        /// <summary>
        /// Takes a long so that the total in Build is compared without overflow.
        /// </summary>
        private static void Enough(List<Point> cells, long count)
        {
            if (count > cells.Count)
            {
                throw new CommandException("Too few cells: " + count + " wanted, " + cells.Count + " found.");
            }
        }

        /// <summary>
        /// Count different cells at random; the list is shuffled in part on the way.
        /// </summary>
        private List<Point> Pick(List<Point> cells, int count)
        {
            // Fails before anything is shuffled; a count of 0 returns an empty list.
            Generator.Enough(cells, count);
            for (int i = 0; i < count; i++)
            {
                // j is drawn from i to the end, so after i steps the first i entries are a random
                // choice of distinct cells, and the caller's list is left reordered.
                int j = this._random.Next(i, cells.Count);
                Point swap = cells[i];
                cells[i] = cells[j];
                cells[j] = swap;
            }
            return cells.GetRange(0, count);
        }

        /// <summary>
        /// Gives each free land cell with water within maxWaterDist the chance percent of one
        /// object from make, and returns how many were placed.
        /// </summary>
        private int Scatter(State s, int percent, int maxWaterDist, Func<Point, MapObject> make)
        {
            int placed = 0;
            // FreeLand is taken once and each cell is visited once, so no two new objects share a
            // cell.
            foreach (Point c in Generator.FreeLand(s, null))
            {
                // The chance is drawn first, so the slower look for water runs only on winners.
                if (this._random.Next(100) < percent && Generator.WaterWithin(s, c, maxWaterDist))
                {
                    s._objects.Add(make(c));
                    placed++;
                }
            }
            return placed;
        }

        private static bool WaterWithin(State s, Point c, int maxDist)
        {
            // Past half the map on an axis the wrap brings the cell closer from the other side.
            int reach = Math.Min(maxDist, Generator.MapSize / 2);
            for (int dy = -reach; dy <= reach; dy++)
            {
                for (int dx = -reach; dx <= reach; dx++)
                {
                    // The test uses maxDist rather than reach; with maxDist 0 only the cell itself
                    // is checked, and since Scatter passes land cells, nothing is placed.
                    if (Math.Sqrt(dx * dx + dy * dy) <= maxDist && s._heights[Program.Wrap(c.X + dx, Generator.MapSize), Program.Wrap(c.Y + dy, Generator.MapSize)] == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Euclidean distance in cells, each axis the shorter way round the wrapped map.
        /// </summary>
        private static double Distance(Point a, Point b)
        {
            // With a.X = 2 and b.X = 125, dx is 123, and the next step cuts it to 128 - 123 = 5.
            int dx = Math.Abs(a.X - b.X);
            int dy = Math.Abs(a.Y - b.Y);
            dx = Math.Min(dx, Generator.MapSize - dx);
            dy = Math.Min(dy, Generator.MapSize - dy);
            return Math.Sqrt(dx * dx + dy * dy);
        }

        private static bool IsSite(MapObject o)
        {
            // ReincarnationSite and Build use this to find sites, and Head keeps stone heads away
            // from them.
            return o._type == 6 && o._model == 1;
        }

        private static bool IsHead(MapObject o)
        {
            // Head uses this to keep each new stone head at least minHeadDist from the existing
            // ones.
            return o._type == 6 && o._model == 2;
        }
    }
}
