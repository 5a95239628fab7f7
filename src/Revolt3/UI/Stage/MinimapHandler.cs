/*
 * Draws one marker per player on a minimap. Init asks ResourceManager for the track's minimap
 * texture; its callback sets the texture and works out pixels per world unit from the track's real
 * map bounds. Init also fills positionList from PlayerManager and sets isStartedRace, so Update
 * then places each visible player's marker every frame until MoveRobby clears the flag. markers is
 * indexed in parallel with positionList.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3.Race.Skill;

namespace Revolt3.UI.Stage
{
	public class MinimapHandler : UIHandler
	{
		public struct Info
		{
			public bool IsVisible;
			public Transform Tran;
			public bool IsLocalPlayer;
		}

		private const float markerCenterHeight = 11.5f;
		[SerializeField]
		private UITexture minimapImage;
		public List<GameObject> markers;

		private float minimapWidth;
		private float minimapHeight;

		private Vector2 leftTop;
		private Vector2 rightBottom;
		private Vector2 mapRatio;

		private Info[] positionList;

		private bool isStartedRace = false;

		Vector3 Pos = new Vector3();

		private void OnDestroy()
		{
			if(isStartedRace)
				isStartedRace = false;
		}

		public void Init()
		{
			MyData.Data.RV3_TrackTable trackData = MapManager.Instance.GetCurTrackTable();
			// The texture name is the map name and track length joined by an underscore.
			ResourceManager.Instance.LoadMinimapTexture (
				Values.MakeString(trackData.MapName.ToString(),"_",trackData.TrackLength.ToString()),
				delegate( Texture _Tex )
				{
					minimapImage.mainTexture = _Tex;

					minimapImage.MakePixelPerfect ();

					minimapWidth = minimapImage.localSize.x;
					minimapHeight = minimapImage.localSize.y;

					leftTop = new Vector2 (trackData.RealMapStartX, trackData.RealMapStartZ);
					rightBottom = new Vector2 (trackData.RealMapEndX, trackData.RealMapEndZ);

					// The int cast truncates the world extents; e.g. bounds -250.4 and 249.8 give
					// 500.2, which becomes 500.
					float mapWidth     = (int)Mathf.Abs (leftTop.x - rightBottom.x);
					float mapHeight    = (int)Mathf.Abs (leftTop.y - rightBottom.y);

					// Pixels per world unit on each axis; e.g. a 512-pixel-wide image over 500
					// units gives 1.024.
					mapRatio = new Vector2 (minimapWidth / mapWidth, minimapHeight / mapHeight);
				}
			);

			positionList = new Info[Constants.MaxPlayer];
			PlayerManager.Instance.GetPlayersPosition (ref positionList);
			isStartedRace = true;
		}

		public override void Reset()
		{
			gameObject.SetActive(true);
		}

		public void MoveRobby()
		{
			isStartedRace = false;
		}

		void Update()
		{
			if(isStartedRace)
				DisplayMarkers();
		}

		void DisplayMarkers()
		{
			for(int i = 0; i < positionList.Length; i++)
			{
				if(positionList[i].IsVisible)
				{
					// markers must have at least positionList.Length entries.
					if(!markers[i].activeSelf)
						markers[i].SetActive(true);

					if(positionList[i].Tran == null)
						continue;

					// A deactivated transform makes its slot invisible for good, but its position
					// is still written on this frame.
					if (!positionList[i].Tran.gameObject.activeInHierarchy)
					{
						positionList[i].IsVisible = false;
						markers[i].SetActive(false);
					}

					// World x maps to marker x and world z to marker y, measured from leftTop;
					// e.g. 100 units past the start x at ratio 1.024 gives 102.4.
					float posX = (positionList[i].Tran.position.x - leftTop.x) * mapRatio.x;
					float posZ = (positionList[i].Tran.position.z - leftTop.y) * mapRatio.y;
					markers[i].transform.localPosition = new Vector3(posX, posZ, 0);

					if(positionList[i].IsLocalPlayer)
					{
						// Only the local player's marker turns; the yaw is negated because a UI z
						// rotation turns the other way from world yaw seen from above.
						Pos.z = -positionList[i].Tran.rotation.eulerAngles.y;
						markers[i].transform.rotation = Quaternion.Euler( Pos );
					}
				}else
				{
					if(markers[i].activeSelf)
						markers[i].SetActive(false);
				}
			}
		}
	}
}
