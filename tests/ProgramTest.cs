/*
 * Runs the program, captures its window as a bitmap and then closes it, and checks the picture
 * against a triangular outline. Every non-black pixel must lie below row 28, between two sloped
 * edges that meet at x 500 on row 30 (2 pixels of slack), and outside an inner hole that opens
 * below row 517. Then more than 200 pixels must hug the left edge, more than 200 the right edge,
 * and more than 200 the horizontal band on rows 514 to 516.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class ProgramTest
{
    [Fact]
    public void DrawsTheTriangleOfTrianglesInABlackWindow()
    {
        _SmallBasicProgram._Main();
        Form window = Application.OpenForms[0];
        Bitmap shot = null;
        // Capture and close go through Invoke, so they run on the thread that owns the window.
        window.Invoke((MethodInvoker)(() =>
        {
            shot = new Bitmap(window.ClientSize.Width, window.ClientSize.Height);
            window.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
            window.Close();
        }));
        Assert.Equal(new Size(1000, 650), shot.Size);
        int left = 0, right = 0, middle = 0;
        for (int y = 0; y < 650; y++)
        {
            // For example, on row 650 the outer edges are 500 - 470*620/970 ≈ 199.6 and 500 +
            // 500*620/970 ≈ 819.6.
            double leftEdge = 500 - 470 * (y - 30) / 970.0, rightEdge = 500 + 500 * (y - 30) / 970.0;
            double holeLeft = 265 + 250 * (y - 515) / 485.0, holeRight = 750 - 235 * (y - 515) / 485.0;
            for (int x = 0; x < 1000; x++)
            {
                if (shot.GetPixel(x, y).ToArgb() != Color.Black.ToArgb())
                {
                    Assert.False(y < 28 || x < leftEdge - 2 || x > rightEdge + 2 || (y > 517 && x > holeLeft + 2 && x < holeRight - 2), x + ", " + y);
                    left += y < 513 && x < leftEdge + 2 ? 1 : 0;
                    right += y < 513 && x > rightEdge - 2 ? 1 : 0;
                    middle += y > 513 && y < 517 && x > 270 && x < 745 ? 1 : 0;
                }
            }
        }

        Assert.True(left > 200 && right > 200 && middle > 200);
    }
}
