/*
 * Shifts every UV of the flag mesh by (uv_w * x, uv_h * y) once in Start; for x = 2 and y = 1 the
 * shift is (0.61, -0.191).
 */
using UnityEngine;

public class FlagUV : MonoBehaviour {
	public MeshFilter flag_renderer;
	public int x;
	public int y;

	public float uv_w = 0.305f;
	public float uv_h = -0.191f;

	// Use this for initialization
	void Start () {
		if(flag_renderer)
			fix_uv();
	}
	
    private void fix_uv(){
		Mesh m = flag_renderer.mesh;
		
		Vector2[] uvs = m.uv;
		for (int i=0; i<uvs.Length; i++) {
			uvs[i] = uvs[i] + new Vector2 (uv_w * x, uv_h * y);
		}
		
		m.uv = uvs;
		flag_renderer.mesh = m;
	}
}
