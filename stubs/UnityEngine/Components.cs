// Stand-in for Unity 3.x's built-in components and assets (physics bodies and colliders, meshes,
// renderers, materials, textures, GUI elements, cameras, audio): state only, nothing is drawn, played
// or simulated. Written for this project from the game's calls, no Unity code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    // A collider is a box: its MeshCollider's mesh bounds, else size and center, placed by its Transform.
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public Vector3 center;
        public Vector3 size = Vector3.one;
        protected virtual Bounds LocalBounds { get { return new Bounds(center, size); } }
        public Bounds bounds
        {
            get
            {
                Bounds local = LocalBounds;
                var world = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
                Vector3 e = local.extents;
                for (int i = 0; i < 8; i++)
                    world.Encapsulate(transform.TransformPoint(local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return world;
            }
        }
        public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }
    }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { public float radius = 0.5f; protected override Bounds LocalBounds { get { return new Bounds(center, Vector3.one * radius * 2f); } } }
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
        protected override Bounds LocalBounds { get { return sharedMesh == null ? base.LocalBounds : sharedMesh.bounds; } }
    }

    public class ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }
    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts = new ContactPoint[0];
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Bounds bounds;
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            bounds = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) bounds.Encapsulate(v);
        }
        /// <summary>
        /// Every normal becomes straight up here, unlike Unity, which computes each one from the
        /// mesh's triangles.
        /// </summary>
        public void RecalculateNormals() { normals = vertices.Select(v => Vector3.up).ToArray(); }
    }
    public class MeshFilter : Component
    {
        public Mesh mesh;
    }
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }
    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
        readonly List<Material> own = new List<Material>(); // readonly: Instantiate's copy starts without one
        // As in Unity, the first read of `material` gives this renderer its own copy of the shared one.
        public Material material
        {
            get
            {
                if (own.Count == 0)
                {
                    own.Add(new Material { color = materials[0].color, mainTexture = materials[0].mainTexture });
                    materials = (Material[])materials.Clone();
                    materials[0] = own[0];
                }
                return own[0];
            }
        }
        public Material sharedMaterial { get { return materials[0]; } }
    }
    public class MeshRenderer : Renderer { }

    public class Texture : Object
    {
        public int frame { get; set; }
    }
    public class Texture2D : Texture
    {
        readonly Dictionary<(int, int), Color> pixels = new Dictionary<(int, int), Color>();
        /// <summary>
        /// Width and height are ignored here, unlike Unity where they size the texture; Apply also
        /// does nothing.
        /// </summary>
        public Texture2D(int width, int height) { }
        public void SetPixel(int x, int y, Color color) { pixels[(x, y)] = color; }
        public void Apply() { }
    }

    public class Font : Object { public Material material = new Material(); }
    public class GUIStyle
    {
    }

    public class GUIElement : Behaviour { }
    public class GUIText : GUIElement
    {
        public string text = "";
        public Font font = new Font();
        public Material material { get { return font.material; } }
    }
    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class Camera : Behaviour
    {
        public float depth;
    }
    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }
    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool ignoreListenerVolume;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop in this stub, whereas Unity clears it when a non-looping
        /// clip ends, so code that plays only when nothing is playing plays just once.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }
}
