/*
 * Plain data pair of a table reference index and whether its reward was claimed.
 */
using Boomlagoon.JSON;
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem {
	public class MoreGameDetail {
		public int refIndex = 0;
		public bool rewarded = false;

		public MoreGameDetail(int _refIndex, bool _rewarded) {
			refIndex = _refIndex;
			rewarded = _rewarded;
		}
	}

}
