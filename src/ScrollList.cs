/*
 * Lists text/value pairs as shadowed labels under the attached UIGrid and keeps only the current
 * pair's label active. Add appends a pair and its label together, so child i mirrors _values[i].
 * Next, Previous and Select move the current pair, then update toggles the children by index and
 * repositions the grid.
 */
using System.Collections.Generic;
using UnityEngine;

// ReSharper disable RedundantUsingDirective
// ReSharper restore RedundantUsingDirective

[RequireComponent(typeof(UIGrid))]
public class ScrollList : MonoBehaviour
{
  #region Variables
  public int font_size;
  public int line_width;
  public UIFont font;
  private Transform _transform;
  private readonly List<KeyValuePair<string, object>> _values;
  private KeyValuePair<string, object> _current_element;
  #endregion

  #region Construct
  public ScrollList()
  {
    _values = new List<KeyValuePair<string, object>>();
  }
  #endregion

  #region Property
  private Transform _cahed_transform
  {
    get
    {
      if (_transform == null)
        _transform = transform;
      return _transform;
    }
  }

  public List<KeyValuePair<string, object>> Values
  {
    get { return _values; }
  }

  public KeyValuePair<string, object> CurrentElement
  {
    get { return _current_element; }
  }

  public int selected_index
  {
    get
    {
      // IndexOf returns the first equal pair, and -1 when the current pair is not in the list, as
      // after Reset.
      return _values.IndexOf(_current_element);
    }
  }
  #endregion

  #region Methods
  public void Add(string text, object val)
  {
    var element = new KeyValuePair<string, object>(text, val);
    _values.Add(element);
    var grid = gameObject.GetComponent<UIGrid>();
    var label = NGUITools.AddWidget<UILabel>(grid.gameObject);
    label.bitmapFont = font;
    label.text = element.Key;
    label.fontSize = font_size;
    label.width = line_width;
    label.effectStyle = UILabel.Effect.Shadow;
  }

  public KeyValuePair<string, object> Next(bool is_ciclical)
  {
    // Wraps only from the last item. With nothing selected (-1) in a 3-item list, the else branch
    // moves to index 0. An empty list (-1 < -1 is false) changes nothing.
    if (is_ciclical && (selected_index == _values.Count - 1) && selected_index > -1)
      _current_element = _values[0];
    else if (selected_index < _values.Count - 1)
      _current_element = _values[selected_index + 1];
    update();
    return _current_element;
  }

  private void update()
  {
    //Set current selected
    for (var i = 0; i < _cahed_transform.childCount; i++)
    {
      // Only the child at selected_index stays active, so -1 hides every label.
      _cahed_transform.GetChild(i).gameObject.SetActive((i == selected_index));
    }
    //Reposition grid
    gameObject.GetComponent<UIGrid>().Reposition();
  }

  public KeyValuePair<string, object> Previous(bool is_ciclical)
  {
    // Index 0 wraps to the last item. At -1 neither branch fires, so Previous cannot start a
    // selection.
    if (is_ciclical && (selected_index == 0))
      _current_element = _values[_values.Count - 1];
    else if (selected_index > 0)
      _current_element = _values[selected_index - 1];
    update();
    return _current_element;
  }

  public KeyValuePair<string, object> Next()
  {
    return Next( false );
  }

  public KeyValuePair<string, object> Previous()
  {
    return Previous( false );
  }

  public void Reset()
  {
    _values.Clear();
    for (var i = 0; i < _cahed_transform.childCount; i++)
    {
      Destroy(_cahed_transform.GetChild(i).gameObject);
    }
    gameObject.GetComponent<UIGrid>().Reposition();
  }

  public object Get()
  {
    return _current_element;
  }

  public void Select(int index)
  {
    // An out-of-range index throws, and the empty catch leaves the selection and labels unchanged.
    try
    {
      _current_element = _values[index];
      update();
    }
    catch
    {
    }
  }

  public void Select(string val)
  {
    foreach (var element in _values)
    {
      // The first matching key wins. With no match, the selection stays but update still runs.
      if (element.Key == val)
      {
        _current_element = element;
        break;
      }
    }
    update();
  }
  #endregion

}
