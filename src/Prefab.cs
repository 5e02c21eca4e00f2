/*
 * Swaps textures into the materials of a prefab's renderers once every listed texture has arrived.
 * Start requests each texture by name, and an entry named "null" counts as loaded at once.
 * Renderers whose bundle is not yet held get a loading placeholder meanwhile. on_texture_loaded
 * sets the texture on every material of the matching entries and counts arrivals. When the count
 * reaches the number of entries, apply_materials assigns the materials to the renderers and fires
 * on_load.
 */
using UnityEngine;

public class Prefab : MonoBehaviour {
    public TexturesToMaterials[] textures;
    
    private int _textures_loaded;
    private int _materials_aplied;
    private bool destroyed = false;

    public SimpleDelegate on_load;
	// Use this for initialization
	public void Start () {
	    // With no entries array nothing is requested and on_load is not raised; an empty array
	    // likewise never reaches apply_materials.
	    if (textures == null) return;
        _textures_loaded = 0;
        for (var c1 = 0; c1 < textures.Length; c1++) {
            if (textures[c1].tex_name == "null") {
                on_texture_loaded(null);
            }
            else {
                var url = "textures/" + textures[c1].tex_name;
                if (!Config.bundles_manager.contains(url)) {
                    //ставим заглушку
                    for (var c2 = 0; c2 < textures[c1].materials.Length; c2++) {
                        for (var c3 = 0; c3 < textures[c1].materials[c2].renderers.Length; c3++) {
                            textures[c1].materials[c2].renderers[c3].sharedMaterial = BundlesManager.loading_material;
                        }
                    }
                }
                ResourcesManager.Request(url, on_texture_loaded);
            }
        }
    }

    public Material main_material {
        get {
            return textures[0].materials[0].material;
        }
    }

    private void on_texture_loaded(Object texture) {
        // Callbacks arriving after OnDestroy are ignored, so they neither count nor touch
        // materials.
        if (destroyed) return;
        _textures_loaded++;
        // A missing texture maps to the name "null", matching entries configured as "null"; real
        // textures match by their object name, without the "textures/" prefix used in the request
        // URL.
        var tex_name = (bool)texture ? texture.name : "null";
        for (var c1 = 0; c1 < textures.Length; c1++) {
            if (textures[c1].tex_name == tex_name) {
                //текстура одна, но мы можем подставить ее в несколько материалов
                for (var c2 = 0; c2 < textures[c1].materials.Length; c2++) {
                    try {
                        textures[c1].materials[c2].material.SetTexture(textures[c1].materials[c2]._shader_tex_name, (texture as Texture2D));
                    }
                    catch (System.NullReferenceException) {
                        RequestQueue rq = Config.request_queue;
                        string url = "log_client_error";
                        System.Collections.Hashtable prms = new System.Collections.Hashtable();
                        prms.Add("error", "Couldn't find material for prefab -> " + this.name);

                        rq.agony_request(url, prms);
                    }
                }
            }
        }

        // One arrival is counted per callback, so with three entries the third callback applies
        // the materials.
        if (_textures_loaded == textures.Length) apply_materials();
    }

    private void apply_materials() {
        for (var c1 = 0; c1 < textures.Length; c1++) {
            for (var c2 = 0; c2 < textures[c1].materials.Length; c2++) {
                for (var c3 = 0; c3 < textures[c1].materials[c2].renderers.Length; c3++) {
                    textures[c1].materials[c2].renderers[c3].sharedMaterial = textures[c1].materials[c2].material;
                }
            }
        }
        if (on_load != null) on_load();
    }

    public void OnDestroy() {
        destroyed = true;
    }
}

[System.Serializable]
public class TexturesToMaterials {
    public string tex_name;
    public MaterialRenderers[] materials;
}

[System.Serializable]
public class MaterialRenderers {
    public string _shader_tex_name;
    public Material material;
    public Renderer[] renderers;
}
