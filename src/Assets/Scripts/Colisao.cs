/*
 * Handles one die's reactions: each frame it removes the die once it falls below y 380. On hitting
 * a side wall it triggers a random animation on the matching hand, moves that hand toward the die
 * and plays a collision sound.
 */
using UnityEngine;

public class Colisao : MonoBehaviour
{

	public GameObject gameManager;
	private Animator animMaoEsquerda;
	private Animator animMaoDireita;


	// Use this for initialization
	void Start ()
	{
		try
		{
			animMaoEsquerda = GameObject.Find ("MaoEsquerda/hand_right").GetComponent<Animator> ();
			animMaoDireita = GameObject.Find ("MaoDireita/hand_left").GetComponent<Animator>();
			gameManager = GameObject.Find("GameManager").gameObject;
		}
		catch
		{
			// If any lookup fails, gameManager becomes null, which only silences the collision
			// sound; a missing animator is tolerated later by the empty catch blocks.
			gameManager = null;
		}
	}

	void Update()
	{

		if (this.transform.position.y < 380.0f) {
			GameObject.Find ("Canvas/Jogar").GetComponent<JogarDadosManager> ().RemoverDadoIncondicional (this.gameObject.name);

		}
	}

	void OnCollisionEnter (Collision col)
	{

		if (col.collider.tag.Equals ("LateralEsquerda")) {
			// The hand target is 6 units in from the wall side and 2 units above the die's local
			// position.
			Vector3 newPos = new Vector3 (transform.localPosition.x + 6.0f, transform.localPosition.y + 2.0f, transform.localPosition.z);
			
			try
			{
				animMaoEsquerda.SetTrigger(getAnimacao());
			}
			catch
			{
			}
			GameObject.Find("MaoEsquerda").GetComponent<MoverMao>().MoveTo(newPos);
		}
			
		if (col.collider.tag.Equals ("LateralDireita")) {
			Vector3 newPos = new Vector3 (transform.localPosition.x - 6.0f, transform.localPosition.y + 2.0f, transform.localPosition.z);
			
			try
			{
				animMaoDireita.SetTrigger(getAnimacao());
			}
			catch
			{
			}
			GameObject.Find("MaoDireita").GetComponent<MoverMao>().MoveTo(newPos);
		}


		if (gameManager) {
			gameManager.GetComponent<GameManager> ().PlaySound (Sounds.colisao, 0.3f);
		}

	}

	private string getAnimacao ()
	{
		// Random.Range with float arguments can return 5.0, so the cast yields 1 to 5; a 5 falls
		// through to the else and also gives "Spread".
		int anim = (int)Random.Range (1f, 5f);

		if (anim == 1)
			return "Idle";
		else if (anim == 2)
			return "GrabLarge";
		else if (anim == 3)
			return "Fist";
		else
			return "Spread";
	}
}
