/*
 * A marker on the field over a block of cells, used by the tutorial to show where to build.
 * highlight_cells centres it on the w x h cells starting at cell (x, y) and shows it; hide hides it.
 */
using UnityEngine;

public class HighlightCell : MonoBehaviour
{
    public float height = 0.2f;

    public void highlight_cells(int x, int y, int w, int h)
    {
        float cell = Config.CELL_SIZE;
        transform.position = new Vector3((x + w * 0.5f) * cell, height, (y + h * 0.5f) * cell);
        transform.localScale = new Vector3(w * cell, 1f, h * cell);
        gameObject.SetActive(true);
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
}
