/// <summary>
/// Plots 100,000 points of a chaos game on a 1000 by 650 black window: each step moves the current
/// point halfway toward one of three fixed corners chosen at random and draws it as a pixel in a
/// random colour, so the points settle into a triangle of nested triangles. Static fields hold the
/// loop state between statements.
/// </summary>
internal sealed class _SmallBasicProgram
{
    private static Microsoft.SmallBasic.Library.Primitive _X;
    private static Microsoft.SmallBasic.Library.Primitive _Y;
    private static Microsoft.SmallBasic.Library.Primitive _n;
    private static Microsoft.SmallBasic.Library.Primitive _random;
    private static Microsoft.SmallBasic.Library.Primitive _X1;
    private static Microsoft.SmallBasic.Library.Primitive _Y1;
    private static Microsoft.SmallBasic.Library.Primitive random_color;
    internal static void _Main()
    {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = (Microsoft.SmallBasic.Library.Primitive)1000d;
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = (Microsoft.SmallBasic.Library.Primitive)650d;
        Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = (Microsoft.SmallBasic.Library.Primitive)"Black";
        // The starting point coincides with the corner (1000, 1000), so the first midpoints
        // already lie within the triangle.
        _X = (Microsoft.SmallBasic.Library.Primitive)1000d;
        _Y = (Microsoft.SmallBasic.Library.Primitive)1000d;
        _n = (Microsoft.SmallBasic.Library.Primitive)1d;
        while (true)
        {
            if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(_n <= (Microsoft.SmallBasic.Library.Primitive)100000d))
            {
                break;
            }
            // GetRandomNumber returns 1, 2 or 3; each value picks one corner.
            _random = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Microsoft.SmallBasic.Library.Primitive)3d);
            // The corner (500, 30) is the default, kept when the draw is 3.
            _X1 = (Microsoft.SmallBasic.Library.Primitive)500d;
            Microsoft.SmallBasic.Library.Program.Delay((Microsoft.SmallBasic.Library.Primitive)0.1);
            _Y1 = (Microsoft.SmallBasic.Library.Primitive)30d;
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(_random == (Microsoft.SmallBasic.Library.Primitive)1d))
            {
                _X1 = (Microsoft.SmallBasic.Library.Primitive)30d;
                Microsoft.SmallBasic.Library.Program.Delay((Microsoft.SmallBasic.Library.Primitive)0.1);
                _Y1 = (Microsoft.SmallBasic.Library.Primitive)1000d;
            }

            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(_random == (Microsoft.SmallBasic.Library.Primitive)2d))
            {
                _X1 = (Microsoft.SmallBasic.Library.Primitive)1000d;
                _Y1 = (Microsoft.SmallBasic.Library.Primitive)1000d;
                Microsoft.SmallBasic.Library.Program.Delay((Microsoft.SmallBasic.Library.Primitive)0.1);
            }

            // Each coordinate is halved toward the chosen corner. For example, from (1000, 1000)
            // with a draw of 3, X becomes (1000 + 500) / 2 = 750 and Y becomes (1000 + 30) / 2 =
            // 515.
            _X = (_X + _X1) / (Microsoft.SmallBasic.Library.Primitive)2d;
            Microsoft.SmallBasic.Library.Program.Delay((Microsoft.SmallBasic.Library.Primitive)0.1);
            _Y = (_Y + _Y1) / (Microsoft.SmallBasic.Library.Primitive)2d;
            random_color = Microsoft.SmallBasic.Library.GraphicsWindow.GetRandomColor();
            // The pixel is drawn only after both coordinates are updated, so it lands at the new
            // midpoint.
            Microsoft.SmallBasic.Library.GraphicsWindow.SetPixel(_X, _Y, random_color);
            _n += (Microsoft.SmallBasic.Library.Primitive)1d;
        }

        // The text window stays open until a key is pressed, but only if the program showed it.
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }
}
