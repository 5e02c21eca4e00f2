/*
 * Shows the attack's destruction percentage and awards up to three stars, each with a fly-in
 * animation. refresh_destruction is called from outside, reads the shared DestructionManager
 * values and passes a changed percentage to update_stars. update_stars decides which stars are
 * newly earned and staggers their animations. Each star is a temporary sprite that grows at screen
 * centre, flies to its slot while shrinking, plays a sound, and is then destroyed while the slot
 * switches to the active sprite. reset returns the counters and slots to the empty state between
 * attacks.
 */
using Holoville.HOTween;
using UnityEngine;

public class DestructionPanel : MonoBehaviour
{
    public UISprite star1;
    public UISprite star2;
    public UISprite star3;
    public UILabel destroy_value;
    /// <summary>
    /// Last percentage passed to update_stars; stars are re-checked only when the percentage
    /// differs from it.
    /// </summary>
    int old_damage;
    /// <summary>
    /// Number of stars already awarded (0 to 3); each rule below checks it so a star is never
    /// awarded twice.
    /// </summary>
    int old_stars;
    public void reset()
    {
        old_stars = 0;
        old_damage = 0;
        star1.spriteName = star2.spriteName = star3.spriteName = "star_pasive";
        star1.MakePixelPerfect();
        star2.MakePixelPerfect();
        star3.MakePixelPerfect();
        destroy_value.text = "0%";
    }
    public virtual void refresh_destruction()
    {
        destroy_value.text = DestructionManager.percents.ToString() + "%";
        // Star rules are evaluated only on a percentage change, so an HQ kill that arrives with an
        // unchanged percentage is picked up on the next change.
        if (old_damage != DestructionManager.percents)
            update_stars(DestructionManager.percents);
    }
    void update_stars(int damage)
    {
        // Stars earned in the same call start 0.8 s apart; for example, reaching 100% with the HQ
        // destroyed at once starts star1 at 0 s, star2 at 0.8 s and star3 at 1.6 s.
        var delay = 0f;
        // First star: at least 50% damage or the HQ destroyed.
        if (old_stars < 1 && (damage >= 50 || DestructionManager.hq_destoyed))
        {
            old_stars += 1;
            update_star(star1, true);
            delay += 0.8f;
        }

        // Second star needs both 50% damage and the HQ destroyed.
        if (old_stars < 2 && (damage >= 50 && DestructionManager.hq_destoyed))
        {
            old_stars += 1;
            update_star(star2, true, delay);
            delay += 0.8f;
        }

        if (old_stars < 3 && damage >= 100)
        {
            old_stars += 1;
            update_star(star3, true, delay);
        }
        old_damage = damage;
    }

    void update_star(UISprite add_to, bool isActivate, float overal_delay = .0f)
    {

        if (isActivate)
        {
            // During the first war tutorial task no animation is spawned, but the caller has
            // already raised old_stars, so that star is counted without the slot changing.
            if(TutorialManager.is_first_war_task)
            {
                return;
            }
            var star = NGUITools.AddSprite(transform.parent.gameObject, Config.gui_manager.gui_atlas, "star_large_active");
            star.pivot = UIWidget.Pivot.Center;
            star.MakePixelPerfect();
            // Places the star at the centre of the screen in GUI units: half the screen size in
            // pixels times the GUI scale.
            star.transform.localPosition = new Vector3(Screen.width * Config.gui_manager.current_scale / 2, Screen.height * Config.gui_manager.current_scale / 2, -1);
            star.MakePixelPerfect();
            // Starts at 0.8 of pixel-perfect size and grows to 1.2 (0.8 × 1.5) over 0.4 s; the
            // sprite and its target slot ride along as tween parameters.
            star.dimension *= 0.8f;
            var parms = new TweenParms();
            parms.NewProp("dimension", (object)(Vector2)(star.dimension * 1.5f));
            parms.OnComplete(star_step1_complite, star, add_to);
            parms.Delay(overal_delay);
            HOTween.To(star, 0.4f, parms);
        }
    }

    void star_step1_complite(TweenEvent ev)
    {
        var star = (ev.parms as object[])[0] as UISprite;
        var add_to = (ev.parms as object[])[1] as UISprite;

        // Converts the slot's world position to screen pixels, then to GUI units with the same
        // scale used for the start position.
        Vector3 vec = UICamera.mainCamera.WorldToScreenPoint(add_to.cachedTransform.position);
        vec *= Config.gui_manager.current_scale;
        vec.z = -1;

        var parms = new TweenParms();
        parms.NewProp("localPosition", (object)vec);
        parms.Ease(EaseType.EaseInOutQuint);
        parms.Delay(0.5f);
        // After a 0.5 s pause the star moves to the slot and shrinks to half size, both over 1 s,
        // ending 1.5 s after this call.
        HOTween.To(star.cachedTransform, 1f, parms);

        var parms1 = new TweenParms();
        parms1.NewProp("dimension", (object)(Vector2)(star.dimension * 0.5f));
        parms1.Ease(EaseType.EaseInOutQuint);
        parms1.OnComplete(star_step2_complite, star, add_to);
        parms1.Delay(0.5f);
        HOTween.To(star, 1f, parms1);
        // The sound plays at 1.3 s, 0.2 s before the star reaches its slot.
        Invoke("star_sound", 1.3f);
    }

    void star_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("get_star");
    }
    void star_step2_complite(TweenEvent ev)
    {
        var star = (ev.parms as object[])[0] as UISprite;
        var add_to = (ev.parms as object[])[1] as UISprite;
        // Runs when the shrink finishes: removes the flying sprite and shows the earned state in
        // the slot itself.
        GameObject.Destroy(star.gameObject);
        add_to.spriteName = "star_active";
        add_to.MakePixelPerfect();
    }
}
