/*
 * Shows the online ranking screen. On start, and whenever GameManager flags a settings change,
 * Setup applies the saved language to the title and lists the last fetched online ranking under a
 * Rank/Score/Name header.
 */
using UnityEngine;

public class Classificacao : Funcao
{
	// Use this for initialization
	void Start ()
	{
		Setup ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gameManager.GetComponent<GameManager>().GetConfiguracaoAlterada())
		{
			Setup();
			// Clearing the flag stops Setup from running again on every frame.
			gameManager.GetComponent<GameManager>().SetConfiguracaoAlterada(false);
		}
	}

	void Setup()
	{
		SetLanguage(gameManager.GetComponent<GameManager>().GetJogo().GetLanguage());
		GameObject.Find("Canvas/Classificacao/SettingsWindow/Topo/Titulo").GetComponent<UnityEngine.UI.Text>().text = TEXTO_CLASSIFICACAO;
		GameObject.Find ("ClassificacaoTexto").GetComponent<UnityEngine.UI.Text> ().text = "Rank\tScore\tName\n" + gameManager.GetComponent<GameManager>().GetJogo().GetUltimaClassificaoOnline();
	}



}
