/*
 * Every frame, even in edit mode, builds a clip rectangle from the list's world position and
 * visible area and writes it into every element material's _ClipRect property.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ListClipping : MonoBehaviour {

	public Material[] elementMaterials;
	public SlideList list;
	
	private string shaderPropertyName = "_ClipRect";
	
	private Vector4 lastVector;
	private Vector4 currentVector;
	
	void Update()
	{
		currentVector = CalculateRect();
		
		// Materials are only updated when the rectangle changes, which avoids repeated SetVector
		// calls.
		if(currentVector != lastVector)
		{
			lastVector = currentVector;
			
			for(int i = 0; i < elementMaterials.Length; i++)
			{	
				elementMaterials[i].SetVector(shaderPropertyName, currentVector);
			}
		}
	}
	
	private Vector4 CalculateRect()
	{
		Vector2 aux = list.transform.position;
		
		return new Vector4(aux.x, aux.y, list.VisibleArea.x, list.VisibleArea.y);
	}
}
