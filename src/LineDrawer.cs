using UnityEngine;

/// <summary>
/// Draws a red line from the point marked with Space to the current mouse position. OnPostRender
/// only runs on an object with a Camera.
/// </summary>
public class LineDrawer : MonoBehaviour {

	public Material mat;

	private Vector3 mousePos;
	private Vector3 startVertex = Vector3.zero;

	
	// Update is called once per frame
	void Update () {
		mousePos = Input.mousePosition;

		//If user presses the space key, we start the connection point of the line
		if(Input.GetKeyDown(KeyCode.Space)){
			Debug.Log("spaced");
			
			//Note that you have to standardise the coordinates between 0 - 1
			startVertex = new Vector3(mousePos.x / Screen.width , mousePos.y / Screen.height,0);
		}
	}

	// To show the lines in the game window when it is running
	void OnPostRender(){
		Debug.Log("Entered post render");
		if(!mat){
			Debug.LogError("Please Assign a material on the inspector");
			return;
		}
		
		// Push and Pop keep the ortho matrix from affecting later rendering.
		GL.PushMatrix();
		
		mat.SetPass(0);
		
		GL.LoadOrtho();
		
		GL.Begin(GL.LINES);
		
		GL.Color(Color.red);
		
		GL.Vertex( startVertex );
		
		GL.Vertex( new Vector3(mousePos.x / Screen.width, mousePos.y / Screen.height,0));
		
		GL.End();
		
		GL.PopMatrix();		
	}
}
