/*
 * Moves a marker object to the point the mouse ray hits. While the left button is held, it spawns
 * the selected prefab there, at most once every 0.15 seconds. The up and down arrows cycle the
 * selection through createThis, wrapping at both ends. Each change writes the index and prefab
 * name to a text element.
 */
using UnityEngine;

[System.Serializable]
public class SM_effectCaster : MonoBehaviour {

	public GameObject moveThis;
	public RaycastHit hit;
	public GameObject[] createThis;
	public float cooldown;
	public float changeCooldown;
	public int selected;
	public GUIText writeThis;
	float rndNr;



	public void Start(){
		// The selection starts on the last prefab; an empty createThis gives index -1, and the
		// next line throws.
		selected = createThis.Length - 1;
		writeThis.text = selected.ToString() + " " + createThis[selected].name;
	}

	public void Update(){
		if (!(cooldown <= 0))
		{
			cooldown -= Time.deltaTime;
		}
		if (!(changeCooldown <= 0))
		{
			changeCooldown -= Time.deltaTime;
		}
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			moveThis.transform.position = hit.point;
			// Spawning needs a ray hit, so clicks over empty space create nothing.
			if (Input.GetMouseButton(0) && !(cooldown > 0))
			{
				Instantiate(createThis[selected], moveThis.transform.position, moveThis.transform.rotation);
				cooldown = 0.15f;
			}
		}
		if (Input.GetKeyDown(KeyCode.UpArrow) && !(changeCooldown > 0))
		{
			selected++;
			if (selected > createThis.Length - 1)
			{
				selected = 0;
			}
			writeThis.text = selected.ToString() + " " + createThis[selected].name;
			changeCooldown = 0.1f;
		}
		if (Input.GetKeyDown(KeyCode.DownArrow) && !(changeCooldown > 0))
		{
			selected--;
			if (selected < 0)
			{
				selected = createThis.Length - 1;
			}
			writeThis.text = selected.ToString() + " " + createThis[selected].name;
			changeCooldown = 0.1f;
		}
	}
}
