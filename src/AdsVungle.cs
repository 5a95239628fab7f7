/*
 * Vungle ad provider whose Init and Show only call the AdsBase versions, so it behaves like the
 * base class.
 */
using UnityEngine;

public class AdsVungle : AdsBase
{
    public AdsVungle()
        : base()
    {
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Show(DelegateDefault finish = null, DelegateDefault skip = null, DelegateDefault fail = null)
    {
        base.Show(finish, skip, fail);
    }
}
