/*
 * Keeps this dialog only on mobile builds: elsewhere Start deactivates its object and skips the
 * base dialog setup.
 */
using socialapi;
using UnityEngine;

public class MobileMenuPanel : GenericBaseDialog<MobileMenuPanel>
{
    public MobileMenuPanel()
    {

    }
    public override void Start()
    {
        if (!Config.is_mobile)
        {
            gameObject.SetActive(false);
        }
        else
        {
            base.Start();
        }
    }
}
