/*
 * Draws one floor marker: a floor label, a row of player photos and a slanted strip joining the
 * marker to its floor's height. Callers set the tower type, then SetMyRank, which resets the photo
 * count and creates the tint material, then SetFloor, which builds the strip mesh, then
 * AddRankPhoto once per player. Update draws the mesh every frame, and OnDestroy releases the mesh
 * and material created in code.
 */
using UnityEngine;

public class PopQuestRank : MonoBehaviour
{
	public SpriteText _floorText;
	public RankPhoto _rankPhotoPrefab;
	public Material[] _fonts;

	private Mesh _mesh = null;
	private Material _mat = null;

	private uint _floor = 0;
	private long _userNo = 0;
	
	private int photoCount = 0;

	private uint _questTowerType = 1;
	
	void OnDestroy()
	{
		Destroy(_mesh);
		_mesh = null;
		Destroy(_mat);
		_mat = null;
	}
	
	public bool IsSameUser(long userNo)
	{
		if (_userNo == userNo) return true;
		return false;
	}
	
	public bool IsSameQuestNo(uint questNo)
	{
		if (_floor == questNo) return true;
		return false;
	}
	public void SetQuestTowerType(uint questTowerType)
	{
		_questTowerType = questTowerType;
	}
	
	/// <summary>
	/// Each photo sits 35 units left of the previous one; the third lands at x -70, z 0.2. The last
	/// photo added decides the floor label's font material and _userNo.
	/// </summary>
	public void AddRankPhoto(string photoURL, bool myRank, long userSno)
	{
		Transform parent = transform;
		RankPhoto rankPhoto = Instantiate(_rankPhotoPrefab) as RankPhoto;
		rankPhoto.name = _rankPhotoPrefab.name;
		rankPhoto.transform.parent = parent;
		
		Vector3 rankPhotoPos = Vector3.zero;
		rankPhotoPos.x = photoCount * -35;
		rankPhotoPos.z = photoCount * 0.1f;
		rankPhoto.transform.localPosition = rankPhotoPos;
		if(myRank)
		{
			rankPhoto._frame.PlayAnim(0);
			rankPhoto._photo.width = 60;
			rankPhoto._photo.height = 60;
			_floorText.renderer.material = _fonts[1];
		}
		else
		{
			if(_questTowerType == 1)
			{
				rankPhoto._frame.PlayAnim(1);
			}
			else
			{
				rankPhoto._frame.PlayAnim(2);
			}
			rankPhoto._photo.width = 47;
			rankPhoto._photo.height = 47;
			_floorText.renderer.material = _fonts[0];
		}
		
		rankPhoto.photoUrl = photoURL;
		rankPhoto.userNo = userSno;
		_userNo = userSno;
		
		photoCount++;
	}
	
	public void SetMyRank(bool isMe)
	{
		photoCount = 0;
		Color rankColor;
		if(isMe)
		{
			// Channels are 0–255 values scaled to Color's 0–1 range.
			rankColor = new Color(85.0f / 255.0f, 254.0f / 255.0f, 245.0f / 255.0f);
		}
		else
		{
			if(_questTowerType == 1)
			{
				rankColor = new Color(255.0f / 255.0f, 144.0f / 255.0f, 1.0f / 255.0f);
			}
			else
			{
				rankColor = new Color(162.0f / 255.0f, 73.0f / 255.0f, 255.0f / 255.0f);
			}
		}
		
		_mat = new Material(Shader.Find("Transparent/Vertex Colored Simple Material Grey CG"));
		_mat.color = rankColor;
	}
	
	/// <summary>
	/// Tower 2, floor 37 gives "137F". The target height is -764 + 222 = -542, so at world y -400
	/// the strip's far end lies 142 units below the marker.
	/// </summary>
	public void SetFloor(uint floor, uint questTowerType)
	{
		_floorText.Text = (((questTowerType - 1) * 100) + floor).ToString() + "F";
		
		float TOWER_TOP = -764.0f;
		float posY = 0;
		posY = TOWER_TOP + floor * 6.0f;
		posY = transform.position.y  - posY;
		CreateMesh(-posY);
		
	}
	
	/// <summary>
	/// Vertices 0–3 form a 3-unit quad at the marker, and minY and maxY serve as x values here.
	/// Vertices 4–7 form a quad at height posY, and triangles 1-7-3 and 1-4-7 join the two into one
	/// band.
	/// </summary>
	void CreateMesh(float posY)
	{
		_mesh = new Mesh();
		
		float minX = 20;
		float minY = 40;
		float maxX = 120;
		float maxY = 140;
		
		Vector3[] verts = new Vector3[8];
		verts[0] = new Vector3(minX, 0, 0);
		verts[1] = new Vector3(minY + 1.5f, 0, 0);
		verts[2] = new Vector3(minX, -3, 0);
		verts[3] = new Vector3(minY, -3, 0);
			
		verts[4] = new Vector3(maxX + 1.5f, posY + 0.0f, 0);
		verts[5] = new Vector3(maxY, posY + 0.0f, 0);
		verts[6] = new Vector3(maxY, posY - 3, 0);
		verts[7] = new Vector3(maxX, posY - 3, 0);
		
		int[] t = new int[18];
		
		t[0] = 0;
		t[1] = 3;
		t[2] = 2;

		t[3] = 0;
		t[4] = 1;
		t[5] = 3;
		
		t[6] = 1;
		t[7] = 7;
		t[8] = 3;
		
		t[9] = 1;
		t[10] = 4;
		t[11] = 7;
		
		t[12] = 4;
		t[13] = 5;
		t[14] = 6;
		
		t[15] = 4;
		t[16] = 6;
		t[17] = 7;
		

		_mesh.vertices = verts;
		_mesh.triangles = t;
		_mesh.RecalculateBounds();
		_mesh.RecalculateNormals();
		
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -21);

		
	}
	
	void Update()
	{
		Graphics.DrawMesh(_mesh, transform.localToWorldMatrix, _mat, 0);
	}
}
