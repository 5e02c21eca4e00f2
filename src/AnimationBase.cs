/*
 * Wraps an Animator so callers set attack speed, walk speed, the Attack flag and death through
 * properties, while FixedUpdate clears Attack once the Work state is reached.
 */
using UnityEngine;

[RequireComponent (typeof (Animator))]
public class AnimationBase: MonoBehaviour
{
    private Animator _animator;
    private AnimatorStateInfo _curren_state;

    private int _attack_hash;

    private void Start()
    {
        _animator = GetComponent<Animator>();
        _attack_hash = Animator.StringToHash("Base Layer.Work");
    }

    public void FixedUpdate()
    {
        _curren_state = _animator.GetCurrentAnimatorStateInfo(0);

        // Attack is cleared only after layer 0 has fully entered Base Layer.Work and is not
        // mid-transition, so a true Attack lasts until that state has begun.
        if (_curren_state.nameHash == _attack_hash)
        {
            if(!_animator.IsInTransition(0))
            {
                _animator.SetBool("Attack", false);
            }
        }
    }

    public float attack_speed
    {
        set { _animator.SetFloat("AttackSpeed",value);  }
    }

    public float walk_speed
    {
        set 
        { 
            _animator.SetFloat("Speed",value);  
            // Changing walk speed also cancels any pending attack.
            _animator.SetBool("Attack", false); 
        }
    }

    public bool attack 
    {
        set { _animator.SetBool("Attack",value); }
    }

    public void die()
    {
        _animator.SetBool("Dead",true);
    }
}
