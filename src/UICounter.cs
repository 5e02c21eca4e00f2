/*
 * Animates a UILabel from its shown number toward the target given to set_count, formatting each
 * value with format and StringHelper.format_cost. set_count re-enables the component so Update
 * runs; Update disables it once the values match, and force jumps straight to the target.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class UICounter : MonoBehaviour
{
    private UILabel _label = null;
    private long _new_count = 0;
    private long _cur_count = 0;

	public string format = "{0}";

    public void Start()
    {
        _label = GetComponent<UILabel>();
		_label.text = _new_count.ToString();
        _cur_count = _new_count;
    }

	public void set_count( long new_count, bool force = false )
    {
        _new_count = new_count;
        this.enabled = true;
	
		if( force )
		{
	        _cur_count = new_count;
	        _label.text =  string.Format( format, StringHelper.format_cost( _new_count, " " ) );
	    }
	}

    void Update()
    {
        if (_cur_count != _new_count)
        {
            float _delta = (_new_count - _cur_count);
            // Gaps of 30 or less close in one frame. Larger gaps move by a thirtieth rounded up: 0
            // to 300 steps 10, then ceil(290/30)=10, with steps shrinking near the target.
            if (Mathf.Abs(_delta) <= 30)
                _cur_count += (long)_delta;
            else
                _cur_count += (long)Mathf.Ceil(_delta / 30);
            _label.text = string.Format(format, StringHelper.format_cost(_cur_count, " "));
        }
        else
        {
			_label.text = string.Format( format, StringHelper.format_cost( _cur_count, " " ) );
            this.enabled = false;
        }
    }
}
