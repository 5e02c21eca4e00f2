/*
 * A rectangle of grid cells that stores its exclusive upper edges, used to test whether an area
 * fits inside it.
 */
using UnityEngine;

public class FieldBounds
{
    public int x;
    public int y;
    public int width;
    public int height;

    public int x_max;
    public int y_max;

    public FieldBounds(int x, int y, int width, int height)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
        x_max = x + width;
        y_max = y + height;
    }

    /// <summary>
    /// With x 0 and width 10, x_max is 10: an area at 8 with width 2 fits, but at 9 it does not.
    /// x_max and y_max are set only in the constructor.
    /// </summary>
    public bool contains(int x, int y, int w = 1, int h = 1)
    {
        return x >= this.x && x + w <= x_max && y >= this.y && y + h <= y_max;
    }

    public override string ToString()
    {
        return string.Format("x: {0}, y {1}, w: {2}, h: {3}", x, y, width, height);
    }
}
