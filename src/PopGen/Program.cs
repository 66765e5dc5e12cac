using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PopGen
{
    /// <summary>
    /// Entry point of the generator and a few shared helper functions.
    /// </summary>
    internal static class Program
    {
        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        private static extern int SendMessageW(IntPtr hWnd, uint Msg, uint wParam, int lParam);

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for COM-based features
        /// such as dialogs and the clipboard.
        /// </summary>
        [STAThread]
        internal static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or it throws InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the script form closes, so the process exits when that form is closed.
            Application.Run(Gui.ScriptForm.Instance);
            return 0;
        }

        /// <summary>Sends a window message to the given window.</summary>
        internal static int SendMessage(IntPtr hWnd, uint Msg, uint wParam, int lParam)
        {
            return SendMessageW(hWnd, Msg, wParam, lParam);
        }

        /// <summary>
        /// Gets the signed angle, in radians, between two vectors.
        /// </summary>
        /// <param name="p1">The first vector.</param>
        /// <param name="p2">The second vector.</param>
        /// <returns>The angle from p1 to p2 in radians.</returns>
        internal static double AngleBetween(PointF p1, PointF p2)
        {
            // Cross and dot use p1 first, so a counterclockwise turn from p1 to p2 is positive.
            // Example: p1 (1,0), p2 (0,1) gives cross 1, dot 0, angle π/2.
            float cross = (float)((double)p2.Y * p1.X - (double)p2.X * p1.Y);
            float dot = (float)((double)p2.Y * p1.Y + (double)p2.X * p1.X);
            // The result lies in [-π, π]. Two zero vectors give 0.
            return Math.Atan2(cross, dot);
        }

        /// <summary>
        /// Rotates a point around the origin.
        /// </summary>
        /// <param name="p">The point to rotate.</param>
        /// <param name="rad">The angle in radians.</param>
        /// <returns>The rotated point.</returns>
        internal static PointF Rotate(PointF p, double rad)
        {
            double cos = Math.Cos(rad);
            double sin = Math.Sin(rad);
            // Positive rad turns counterclockwise with Y up: (1,0) by π/2 becomes about (0,1).
            float y = (float)(p.Y * cos + p.X * sin);
            float x = (float)(p.X * cos - p.Y * sin);
            return new PointF(x, y);
        }

        /// <summary>Converts radians to degrees.</summary>
        internal static double RadToDeg(double rad)
        {
            // The factor is 180/π.
            return rad * 57.29577951308232;
        }

        /// <summary>Converts degrees to radians.</summary>
        internal static double DegToRad(double deg)
        {
            return deg * 0.017453292519943295;
        }

        /// <summary>Wraps an integer into the range [0, max).</summary>
        internal static int Wrap(int val, int max)
        {
            // C# % keeps the sign of val, so -1 % 5 is -1, which becomes 4. A max of zero throws
            // DivideByZeroException.
            int result = val % max;
            if (result < 0)
            {
                result = max + result;
            }
            return result;
        }

        /// <summary>Wraps a float into the range [0, max).</summary>
        internal static float Wrap(float val, float max)
        {
            double value = val;
            // Floored division handles negatives. Example: -1 with max 5 gives floor(-0.2) = -1,
            // and -1 + 5 = 4.
            return (float)(value - Math.Floor((float)(value / max)) * max);
        }

        /// <summary>Moves a value that lies at most one period outside [0, max) back into it.</summary>
        internal static double WrapOnce(double val, double max)
        {
            // Only one period is added or removed, so -7 with max 5 gives -2.
            if (val < 0d)
            {
                return val + max;
            }
            if (val >= max)
            {
                return val - max;
            }
            return val;
        }
    }
}
