/*
 * Handles a pickup object that the player triggers by touching it and releasing the left mouse
 * button, with behaviour chosen by the object's tag. A key or book is destroyed, flags progress on
 * the player's multipleRaycast, shows a line through showText and calls the spawn manager. A bomb
 * instead opens a wire-cutting menu, driven by number keys in Update and buttons in OnGUI. Book
 * and bomb instances share the static nombreColor, so the book must be read before the bomb can be
 * defused.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class objetosScript : MonoBehaviour
{
	/// <summary>
	/// Set by trigger enter and cleared by trigger exit or a finished pickup, so a click only
	/// counts while the player overlaps this collider.
	/// </summary>
	private bool tocandoObjeto;

	public AudioClip audioClip;

	public multipleRaycast scriptPrincipal;

	/// <summary>
	/// True while the wire menu is open; both Update's number keys and OnGUI read it, and leaving
	/// the trigger closes it.
	/// </summary>
	public bool cortarCable;

	public GameObject GUITexto;

	public showText scriptGUITexto;

	public Array frasesKetaBomba;

	[System.NonSerialized]
	public static string nombreColor;

	public objetosScript()
	{
		frasesKetaBomba = new string[5]
		{
			"I DON'T KNOW, STOP YELLING AT ME!", "I should've taken that bomb lesson as my mom told me.", "It looks like terrorist are going to win.", "I forgot my defusal kit", "Bomb has been planted!"
		};
	}

	public virtual void Start()
	{
		scriptPrincipal = (multipleRaycast)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(multipleRaycast));
		scriptGUITexto = (showText)GameObject.FindGameObjectWithTag("GUITexto").GetComponent(typeof(showText));
		if (gameObject.tag != "Libro")
		{
			// Every object except a book drops by 2.05 units at start.
			float nuevaY = transform.position.y - 2.05f;
			Vector3 position = transform.position;
			position.y = nuevaY;
			transform.position = position;
		}
		// Checked after the drop. A bomb at y 1.5 falls to -0.55, which is below zero, so it ends
		// at -1.0; a bomb at y 3 ends at 0.95 and stays there.
		if (gameObject.tag == "Bomba" && !(transform.position.y >= 0f))
		{
			float nuevaY = transform.position.y - 0.45f;
			Vector3 position = transform.position;
			position.y = nuevaY;
			transform.position = position;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		tocandoObjeto = true;
	}

	public virtual void OnTriggerExit(Collider other)
	{
		tocandoObjeto = false;
		cortarCable = false;
	}

	public virtual void Update()
	{
		if (tocandoObjeto && Input.GetMouseButtonUp(0))
		{
			string tag = gameObject.tag;
			if (tag == "Llave")
			{
				Object.Destroy(gameObject);
				scriptPrincipal.tengoLlave = 1;
				scriptPrincipal.cantidadObjetos();
				scriptGUITexto.mostrarTexto = true;
				scriptGUITexto.texto = "That's the second biggest key I've ever seen.";
				scriptGUITexto.timer = scriptGUITexto.timerInicial;
				scriptGUITexto.colorTexto = Color.white;
				tocandoObjeto = false;
				agregarMasFantasmas();
			}
			else if (tag == "Bomba")
			{
				// The bomb is not destroyed here; clicking only opens the wire menu.
				cortarCable = true;
			}
			else if (tag == "Libro")
			{
				Object.Destroy(gameObject);
				scriptPrincipal.tengoLibro = 1;
				// The integer overload excludes the maximum, so num is 0, 1 or 2 and one of the
				// three cases always sets the colour.
				int num = Random.Range(0, 3);
				switch (num)
				{
				case 0:
					nombreColor = "RED";
					break;
				case 1:
					nombreColor = "GREEN";
					break;
				case 2:
					nombreColor = "BLUE";
					break;
				}
				scriptPrincipal.cantidadObjetos();
				scriptGUITexto.mostrarTexto = true;
				scriptGUITexto.texto = "It only says 'Just cut the " + nombreColor + " one'.";
				scriptGUITexto.timer = scriptGUITexto.timerInicial;
				scriptGUITexto.colorTexto = Color.white;
				tocandoObjeto = false;
				agregarMasFantasmas();
			}
		}
		if (!cortarCable)
		{
			return;
		}
		// Without the book any cut wire detonates; with it only the wire matching nombreColor
		// defuses and the other two detonate.
		if (scriptPrincipal.tengoLibro == 0)
		{
			if (Input.GetKeyDown(KeyCode.Alpha1))
			{
				detonarBomba("RED");
			}
			if (Input.GetKeyDown(KeyCode.Alpha2))
			{
				detonarBomba("GREEN");
			}
			if (Input.GetKeyDown(KeyCode.Alpha3))
			{
				detonarBomba("BLUE");
			}
		}
		else if (scriptPrincipal.tengoLibro == 1)
		{
			if (Input.GetKeyDown(KeyCode.Alpha1))
			{
				if (nombreColor == "RED")
				{
					desactivarBomba();
				}
				else
				{
					detonarBomba("RED");
				}
			}
			if (Input.GetKeyDown(KeyCode.Alpha2))
			{
				if (nombreColor == "GREEN")
				{
					desactivarBomba();
				}
				else
				{
					detonarBomba("GREEN");
				}
			}
			if (Input.GetKeyDown(KeyCode.Alpha3))
			{
				if (nombreColor == "BLUE")
				{
					desactivarBomba();
				}
				else
				{
					detonarBomba("BLUE");
				}
			}
		}
		// Key 4 closes the menu and answers according to tengoKeta, picking any of the five lines
		// in frasesKetaBomba when it is set.
		if (Input.GetKeyDown(KeyCode.Alpha4))
		{
			cortarCable = false;
			if (scriptPrincipal.tengoKeta == 0)
			{
				scriptGUITexto.texto = "I have to find her first!";
				scriptGUITexto.colorTexto = Color.white;
			}
			else
			{
				scriptGUITexto.texto = (string)frasesKetaBomba[Random.Range(0, frasesKetaBomba.length)];
				scriptGUITexto.colorTexto = Color.magenta;
			}
			scriptGUITexto.timer = scriptGUITexto.timerInicial;
			scriptGUITexto.mostrarTexto = true;
		}
		// Key 5 closes the menu with a hint that depends on whether the book was taken; it has no
		// matching on-screen button.
		if (Input.GetKeyDown(KeyCode.Alpha5))
		{
			cortarCable = false;
			if (scriptPrincipal.tengoLibro == 0)
			{
				scriptGUITexto.texto = "I don't know anything about bombs. I need more info.";
			}
			else
			{
				scriptGUITexto.texto = "I should do what the book says.";
			}
			scriptGUITexto.timer = scriptGUITexto.timerInicial;
			scriptGUITexto.colorTexto = Color.white;
			scriptGUITexto.mostrarTexto = true;
		}
	}

	public virtual void detonarBomba(string colorCable)
	{
		// The cut colour is stored under "color" in PlayerPrefs before scene index 2 loads, so it
		// outlives this scene.
		PlayerPrefs.SetString("color", colorCable);
		cortarCable = false;
		Application.LoadLevel(2);
	}

	public virtual void desactivarBomba()
	{
		AudioSource audioSource = (AudioSource)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(AudioSource));
		audioSource.PlayOneShot(audioClip);
		// Unity defers the destroy to the end of the frame, so the lines after it still run on
		// this component.
		Object.Destroy(gameObject);
		scriptPrincipal.tengoBomba = 1;
		scriptPrincipal.cantidadObjetos();
		tocandoObjeto = false;
		agregarMasFantasmas();
	}

	public virtual void agregarMasFantasmas()
	{
		// Looks up the scene object named "SpotsManager" on each call and forwards to its method
		// of the same name; each of the three pickups ends here.
		spotsManager spotsManager = (spotsManager)GameObject.Find("SpotsManager").GetComponent(typeof(spotsManager));
		spotsManager.agregarMasFantasmas();
	}

	public virtual void OnGUI()
	{
		if (!cortarCable)
		{
			return;
		}
		// The buttons sit side by side, 200 wide, from x 0 to 800 at half the screen height, and
		// repeat keys 1 to 4.
		if (GUI.Button(new Rect(0f, Screen.height / 2, 200f, 100f), "Cut RED wire"))
		{
			if (scriptPrincipal.tengoLibro == 0)
			{
				detonarBomba("RED");
			}
			else if (scriptPrincipal.tengoLibro == 1)
			{
				if (nombreColor == "RED")
				{
					desactivarBomba();
				}
				else
				{
					detonarBomba("RED");
				}
			}
		}
		if (GUI.Button(new Rect(200f, Screen.height / 2, 200f, 100f), "Cut GREEN wire"))
		{
			if (scriptPrincipal.tengoLibro == 0)
			{
				detonarBomba("GREEN");
			}
			else if (scriptPrincipal.tengoLibro == 1)
			{
				if (nombreColor == "GREEN")
				{
					desactivarBomba();
				}
				else
				{
					detonarBomba("GREEN");
				}
			}
		}
		if (GUI.Button(new Rect(400f, Screen.height / 2, 200f, 100f), "Cut BLUE wire"))
		{
			if (scriptPrincipal.tengoLibro == 0)
			{
				detonarBomba("BLUE");
			}
			else if (scriptPrincipal.tengoLibro == 1)
			{
				if (nombreColor == "BLUE")
				{
					desactivarBomba();
				}
				else
				{
					detonarBomba("BLUE");
				}
			}
		}
		if (GUI.Button(new Rect(600f, Screen.height / 2, 200f, 100f), "Ask Keta"))
		{
			cortarCable = false;
			if (scriptPrincipal.tengoKeta == 0)
			{
				scriptGUITexto.texto = "I have to find her first!";
				scriptGUITexto.colorTexto = Color.white;
			}
			else
			{
				scriptGUITexto.texto = (string)frasesKetaBomba[Random.Range(0, frasesKetaBomba.length)];
				scriptGUITexto.colorTexto = Color.magenta;
			}
			scriptGUITexto.timer = scriptGUITexto.timerInicial;
			scriptGUITexto.mostrarTexto = true;
		}
	}
}
