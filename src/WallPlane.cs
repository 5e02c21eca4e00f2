/*
 * Builds the geometry for one grid cell. create_at places a flat quad with two triangles. make_uv
 * then picks a tile from a 4 by 4 texture atlas and orders its corners according to the
 * neighbouring road cells reported by Config.wall_manager. make_uv uses the coordinates set by
 * create_at, so create_at must run first.
 */
using UnityEngine;

public class WallPlane
{
	private int _x;
	private int _y;
	public int frame;
	public Vector3[] vertices = new Vector3[4];
	public int[] tri = new int[6];
	public Vector2[] uv = new Vector2[4];
	/// <summary>
	/// Shared by all planes and filled on the first create_at while it still equals the zero
	/// matrix. Its 16 entries act as four rows of uv slot indices, one row per orientation ev, and
	/// each row is a permutation of 0 to 3.
	/// </summary>
	public static Matrix4x4 uv_matrix = new Matrix4x4();
	public WallPlane()
	{
	}

	public void create_at(int x, int y)
	{
		if (uv_matrix == Matrix4x4.zero)
		{
		    uv_matrix[0] = 0.0f;
            uv_matrix[1] = 1.0f;
            uv_matrix[2] = 2.0f;
            uv_matrix[3] = 3.0f;
            uv_matrix[4] = 2.0f;
            uv_matrix[5] = 0.0f;
            uv_matrix[6] = 3.0f;
            uv_matrix[7] = 1.0f;
            uv_matrix[8] = 3.0f;
            uv_matrix[9] = 2.0f;
            uv_matrix[10] = 1.0f;
            uv_matrix[11] = 0.0f;
            uv_matrix[12] = 1.0f;
            uv_matrix[13] = 3.0f;
            uv_matrix[14] = 0.0f;
            uv_matrix[15] = 2.0f;
		}
		
		_x = x;
		_y = y;
        float[] hight = new float[]{0.0f, 0.0f, 0.0f, 0.0f};
        
		// All corners lie at height 0. Corners 0 and 1 run along x at the cell's low z edge, and 2
		// and 3 at its high z edge, each CELL_SIZE apart.
		vertices[0] = new Vector3(x * Config.CELL_SIZE, hight[0], y * Config.CELL_SIZE);
		vertices[1] = new Vector3(x * Config.CELL_SIZE + Config.CELL_SIZE, hight[1], y * Config.CELL_SIZE);
		vertices[2] = new Vector3(x * Config.CELL_SIZE, hight[2], y * Config.CELL_SIZE + Config.CELL_SIZE);
		vertices[3] = new Vector3(x * Config.CELL_SIZE + Config.CELL_SIZE, hight[3], y * Config.CELL_SIZE + Config.CELL_SIZE);
		
		tri[0] = 0;
		tri[1] = 2;
		tri[2] = 1;
		tri[3] = 2;
		tri[4] = 3;
		tri[5] = 1;
	}

	public int x { get { return _x; } }

	public int y { get { return _y; } }

	/// <summary>
	/// An inset applied on each side of an atlas tile so that sampling stays inside the chosen 0.25
	/// tile.
	/// </summary>
	public static float TEXT_ERROR = 0.005f;

	public void make_uv()
	{
		int road_w = Config.wall_manager.is_road(_x - 1, _y) ? 1 : 0;
		int road_e = Config.wall_manager.is_road(_x + 1, _y) ? 1 : 0;
		int road_n = Config.wall_manager.is_road(_x, _y + 1) ? 1 : 0;
		int road_s = Config.wall_manager.is_road(_x, _y - 1) ? 1 : 0;
		int sum_roads = road_w + road_e + road_n + road_s;
		
		float unit_i = 0;
		int ev = 0;
		
		// unit_i picks the atlas tile by road count: none 5, all four 4, a corner 3, a straight 0,
		// one road 2, three roads 1. ev picks the row in uv_matrix.
		switch (sum_roads)
		{
			case 0:
				{
					unit_i = 5;
                    ev = 0;
					break;
				}
			case 4:
				{
					unit_i = 4;
					ev = 0;
					break;
				}
			case 2:
				{
					if (road_w + road_n == 2)
					{
						unit_i = 3;
						ev = 2;
					}
					else
						if (road_e + road_n == 2)
						{
							unit_i = 3;
							ev = 3;
						}
						else
							if (road_w + road_s == 2)
							{
								unit_i = 3;
								ev = 1;
							}
							else
								if (road_e + road_s == 2)
								{
									unit_i = 3;
									ev = 0;
								}
							else
								{
									unit_i = 0;
									ev = (road_s == 1) ? 0 : 1;
								}
					
					break;
				}
			case 1:
				{
					unit_i = 2;
					ev = (road_s == 1) ? 0 : ((road_w == 1) ? 1 : ((road_e == 1) ? 3 : 2));
					break;
				}
			case 3:
				{
					unit_i = 1f;
					// With three roads, ev follows the missing side: west missing gives 0, east
					// missing 2, north missing 1 and south missing 3.
					ev = (road_s == 1) ? ((road_w != 1) ? 0 : ((road_e != 1) ? 2 : 1)) : 3;
					break;
				}
		}
		
		// The tile column is unit_i / 4 and the row from the top is unit_i % 4. For example,
		// unit_i 5 gives x 0.255 and y 0.505, with far corners at 0.495 and 0.745.
		float x = Mathf.Floor(unit_i / 4) * 0.25f + TEXT_ERROR;
		float y = 1 - (unit_i % 4) * 0.25f - 0.25f + TEXT_ERROR;

		float ex = x + 0.25f - TEXT_ERROR * 2;
		float ey = y + 0.25f - TEXT_ERROR * 2;
		
		uv[(int)uv_matrix[ev * 4]] = new Vector2(x, y);
		uv[(int)uv_matrix[ev * 4 + 1]] = new Vector2(ex, y);
		uv[(int)uv_matrix[ev * 4 + 2]] = new Vector2(x, ey);
		uv[(int)uv_matrix[ev * 4 + 3]] = new Vector2(ex, ey);
	}
}
