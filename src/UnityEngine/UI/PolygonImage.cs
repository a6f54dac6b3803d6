/*
 * Replaces the four-vertex quad of a Simple-type Image with the sprite's own outline mesh, so
 * areas outside that outline are not drawn. It takes the quad's corners from vertices 0 and 2.
 * Each sprite vertex is placed inside that rectangle by its normalized position within the sprite
 * bounds. The sprite's UVs and triangle indices are reused unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    [AddComponentMenu ("UI/Effects/PolygonImage", 16)]
    [RequireComponent (typeof (Image))]
    public class PolygonImage : BaseMeshEffect
    {
        protected PolygonImage ()
        { }
        
        public override void ModifyMesh (VertexHelper vh)
        {
            Image image = GetComponent<Image> ();
            if (image.type != Image.Type.Simple)
                return;
            
            Sprite sprite = image.overrideSprite;
            if (sprite == null || sprite.triangles.Length == 6) // already spans sprite
                return;

            // Only an untouched single quad is rewritten; meshes with any other vertex count are
            // left as they are.
            if (vh.currentVertCount != 4)
                return;
            
            UIVertex vertex = new UIVertex ();

            vh.PopulateUIVertex(ref vertex, 0);
            Vector2 origin = vertex.position;

            vh.PopulateUIVertex(ref vertex, 2);
            Vector2 dimensions = vertex.position;

            int vertCount = sprite.vertices.Length;
            List <UIVertex> stream = new List <UIVertex> (vertCount);

            Vector2 center = sprite.bounds.center;
            Vector2 invSize = new Vector2 (1f / sprite.bounds.size.x, 1f / sprite.bounds.size.y);
            
            for (int i = 0; i < vertCount; ++i)
            {
                vertex = new UIVertex ();
                // A vertex at the bounds center gives 0.5 and lands midway between the corners; a
                // vertex on the left bound gives 0 and lands on origin.x.
                float x = (sprite.vertices[i].x - center.x) * invSize.x + 0.5f;
                float y = (sprite.vertices[i].y - center.y) * invSize.y + 0.5f;
                
                vertex.position = new Vector2(Mathf.Lerp(origin.x, dimensions.x, x), Mathf.Lerp(origin.y, dimensions.y, y));
                vertex.color = image.color;
                vertex.uv0 = sprite.uv[i];
                
                stream.Add (vertex);
            }

            int triangleCount = sprite.triangles.Length;
            List <int> triangleStream = new List <int> (triangleCount);
            
            for (int i = 0; i < triangleCount; ++i)
                triangleStream.Add ((int) sprite.triangles[i]);

            vh.Clear();
            vh.AddUIVertexStream(stream, triangleStream);
        }
    }
}
