using UnityEngine;
using System.Collections;

/// <summary>
/// Cycles the main texture through a columns by rows sprite sheet on the shared material, so all
/// users of it animate together.
/// </summary>
public class AnimateTiledTexture: MonoBehaviour {
	
	// Scale
	public int columns = 2;
	public int rows = 2;
	
	// Speed of animation
	public float framesPerSecond = 10.0f;
	
	// Index of total cells
	private int index=0;
 
 	void OnEnable()
    {
    	// Start process
        StartCoroutine(updateTiling());
		
		// Apply scale
		Vector2 size = new Vector2 ( 1.0f / columns , 1.0f / rows );
		renderer.sharedMaterial.SetTextureScale ("_MainTex",size);
    }
 	 
 	// Animate!
    IEnumerator updateTiling()
    {
        while (true)
        {
            // Index is advanced before use, so the first frame shown is cell 1, not 0.
            index++;
 
			// Wrap around after the last cell
 			if(index >= rows * columns)
			{
                index = 0;
			}
			
			// Split into horizontal and vertical index
			Vector2 offset = new Vector2 ((float)index / columns - index / columns  , (float)(index / columns)/rows );
			
			// Apply
			renderer.sharedMaterial.SetTextureOffset ("_MainTex",offset);
			
			// Wait for next frame
            yield return new WaitForSeconds(1.0f / framesPerSecond );
        }
    }
}
