// Stand-in for the Small Basic runtime library, which no registry serves: the members the program calls.
namespace Microsoft.SmallBasic.Library
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public struct Primitive
    {
        private readonly object value;

        private Primitive(object value)
        {
            this.value = value;
        }

        internal double Number => Convert.ToDouble(value);

        public static explicit operator Primitive(double number) => new Primitive(number);

        public static explicit operator Primitive(string text) => new Primitive(text);

        public static Primitive operator +(Primitive left, Primitive right) => new Primitive(left.Number + right.Number);

        public static Primitive operator /(Primitive left, Primitive right) => new Primitive(left.Number / right.Number);

        public static Primitive operator <=(Primitive left, Primitive right) => new Primitive(left.Number <= right.Number);

        public static Primitive operator >=(Primitive left, Primitive right) => new Primitive(left.Number >= right.Number);

        public static Primitive operator ==(Primitive left, Primitive right) => new Primitive(left.Number == right.Number);

        public static Primitive operator !=(Primitive left, Primitive right) => new Primitive(left.Number != right.Number);

        public static bool ConvertToBoolean(Primitive primitive) => Convert.ToBoolean(primitive.value);

        public override string ToString() => Convert.ToString(value);
    }

    public static class GraphicsWindow
    {
        private static Window window;
        private static Bitmap bitmap;

        public static Primitive Width { set => Invoke(() => window.ClientSize = new Size((int)value.Number, window.ClientSize.Height)); }

        public static Primitive Height { set => Invoke(() => window.ClientSize = new Size(window.ClientSize.Width, (int)value.Number)); }

        public static Primitive BackgroundColor { set => Invoke(() => window.BackColor = ColorTranslator.FromHtml(value.ToString())); }

        public static Primitive GetRandomColor() => (Primitive)("#" + Math.Random.Next(0x1000000).ToString("X6"));

        public static void SetPixel(Primitive x, Primitive y, Primitive color)
        {
            lock (window)
            {
                bitmap = bitmap ?? new Bitmap(window.ClientSize.Width, window.ClientSize.Height);
                if (x.Number >= 0 && y.Number >= 0 && x.Number < bitmap.Width && y.Number < bitmap.Height)
                {
                    bitmap.SetPixel((int)x.Number, (int)y.Number, ColorTranslator.FromHtml(color.ToString()));
                }
            }
        }

        internal static void Open()
        {
            using (ManualResetEvent shown = new ManualResetEvent(false))
            {
                new Thread(() =>
                {
                    window = new Window();
                    window.Shown += (sender, e) => shown.Set();
                    Application.Run(window);
                }).Start();
                shown.WaitOne();
            }
        }

        private static void Invoke(MethodInvoker action) => window.Invoke(action);

        private sealed class Window : Form
        {
            public Window()
            {
                DoubleBuffered = true;
                new System.Windows.Forms.Timer { Enabled = true }.Tick += (sender, e) => Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                lock (this)
                {
                    if (bitmap != null)
                    {
                        e.Graphics.DrawImage(bitmap, 0, 0);
                    }
                }
            }
        }
    }

    public static class Math
    {
        internal static readonly Random Random = new Random();

        public static Primitive GetRandomNumber(Primitive maxNumber) => (Primitive)Random.Next(1, (int)maxNumber.Number + 1);
    }

    public static class Program
    {
        /// <summary>
        /// This spins on a stopwatch and keeps the calling thread busy, where Small Basic puts the
        /// thread to sleep for the delay.
        /// </summary>
        public static void Delay(Primitive milliSeconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalMilliseconds < milliSeconds.Number)
            {
            }
        }
    }

    public static class TextWindow
    {
        // Nothing shows the text window here.
        public static void PauseIfVisible()
        {
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram() => GraphicsWindow.Open();

        // The window stays open, on its own thread, until it is closed.
        public static void EndProgram()
        {
        }
    }
}
