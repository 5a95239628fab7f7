/*
 * Ad provider whose Init and Show defer entirely to AdsBase.
 */
using UnityEngine;

public class AdsGoogle : AdsBase 
{
	public override void Init()
	{
		base.Init();
	}

	public override void Show(DelegateDefault finish = null, DelegateDefault skip = null, DelegateDefault fail = null)
	{
		base.Show(finish, skip, fail);
	}
}
