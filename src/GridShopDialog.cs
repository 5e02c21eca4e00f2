/*
 * Base for shop dialogs that lay out item tiles on a grid. init_dialog creates one tile per entry
 * of the required "content" array, places each with add_item from the overridable tile size and
 * margins, points a tutorial arrow at an optional focused class and scrolls towards it, and resets
 * the scroll view one frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GridShopDialog<T> : ShopDialogBase<T> where T : BaseDialog {

	public GameObject grid_items_container;

	public virtual int item_width {
		get { return 170; }
	}

	public virtual int item_height {
		get { return 213; }
	}

	public virtual int margin_width {
		get { return 0; }
	}

	public virtual int margin_height {
		get { return 0; }
	}

	public virtual void add_item(ShopDialogItem item, int x, int y) {
		// For example, with the default 170 by 213 tiles, x 2 and y 1 give the position (340,
		// -213).
		item.transform.localPosition = new Vector3(margin_width + item_width * x, -margin_height -item_height * y, 0);
		_items.Add(item);
	}

	public override void init_dialog(Hashtable param) {

		_items = new List<ShopDialogItem>();

		GameObject tile_object = get_item_prefab();

		if (param.ContainsKey("title")) {
			title.text = param["title"].ToString();
		}

        //create array and sort before 
		object[] content = param["content"] as object[];

		if (content != null) {
            content_count = (param["content"] as object[]).Length;
            // For example, 10 items with 3 visible columns give 1 / (5 - 3) = 0.5.
            scroll_value = 1f / (Mathf.Ceil(((float)content_count / 2)) - ItemsVisible);
            content = sort(content);
		} else {
			content = new object[0];
		}

		int per_line = get_per_line(content.Length);

		int i = 0;
		foreach (object item in content) {
			GameObject item_object = NGUITools.AddChild(grid_items_container, tile_object);
			ShopDialogItem item_js = item_object.GetComponent<ShopDialogItem>();
			item_js.wnd = this;
			item_js.init(item);
			add_item(item_js, i % per_line, i / per_line);
			++i;
		}

		Baseclass focus_item = null;

		if (param.ContainsKey("focus")) {
			focus_item = param["focus"] as Baseclass;
		}

		if (focus_item != null) {
			int counter = 0;
			foreach (var item in _items) {
				++counter;

				if (item.isFocused(focus_item)) {
					TutorialManager.show_arrow_for(item.gameObject, 0, 70, -90, 2f);
					break;
				}
			}

			// Converts the focused item's one-based position into its column: with 5 per line, the
			// eighth item maps to column 3.
			counter = (counter - 1) % per_line + 1;

			float dif = counter - ItemsVisible;

			if (dif > 0) {
				scroll_amount = (float) Mathf.Max(0, counter) / ItemsVisible;
			}
		}

		if ((float)content_count / 2 <= items_visible) {
			hide_arrow();
		}

		refresh();
        StartCoroutine(reset_position());
    }

	protected IEnumerator reset_position() {
        // Waits one frame so that the new tiles are in place before the view is reset.
        yield return null;

        if (view) {
            view.ResetPosition();
        }
    }

	protected virtual int get_per_line(int content_length) {
		// Short lists use the visible column count; longer ones use two rows, e.g. 9 items give 5
		// columns.
		if (content_length < ItemsVisible * 2) {
			return ItemsVisible;
		}

		return (content_length + 1) / 2;
	}

	protected virtual object[] sort(object[] content) {
		return content;
	}
}
