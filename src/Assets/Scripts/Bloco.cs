/*
 * Keeps a four-column dice scorecard in which each Coluna has 18 string cells, and an empty string
 * counts as an unfilled cell. Rows 0–5 and 9–15 take scores, while GetTotalTabela rewrites rows 6,
 * 7, 8, 16 and 17 as sums. The Proxima* methods read the current roll from the Jogo held by
 * GameManager and enable a column's cells green or red. The setValor* methods write
 * JogarDadosManager's points into a chosen cell and erase an earlier choice made in the same
 * round. IncrementeRodada closes a round only after a point was registered, then saves the cells
 * into Jogo through SaveGame, which ends the game once no cell is empty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Bloco : MonoBehaviour
{
	/// <summary>
	/// Each column is rebuilt in Setup with linhas rows; throughout this class a cell equal to
	/// string.Empty is treated as free.
	/// </summary>
	private Coluna descendente;
	private Coluna ascendente;
	private Coluna seco;
	private Coluna desordem;
	
	/// <summary>
	/// Row count for all four columns; the fixed row numbers used below (6–8, 9–15, 16, 17) depend
	/// on it being 18.
	/// </summary>
	private int linhas = 18;
	public GameObject gameManager;
	public GameObject jogarDadosManager;
	/// <summary>
	/// Zero-based row and column name of the most recent write in the current round, so a second
	/// choice can erase it; -1 and "ND" mean there is nothing to erase.
	/// </summary>
	private int indexAnterior = -1;
	private string colunaAnterior = "ND";

	/// <summary>
	/// rodada counts closed rounds and rodadaAnterior holds the round of the last write; Setup
	/// starts them at 0 and 1 so the first write of a game erases nothing.
	/// </summary>
	private int rodadaAnterior;
	private int rodada;

	private Jogo jogo = new Jogo ();

	
	void Start ()
	{
		jogo = gameManager.GetComponent<GameManager> ().GetJogo();
		Setup ();
	}

	/// <summary>
	/// Awake and Start both fetch the shared Jogo and run Setup, so gameManager must already be set
	/// when Awake runs.
	/// </summary>
	void Awake()
	{
		jogo = gameManager.GetComponent<GameManager> ().GetJogo();
		Setup ();
	}

	/// <summary>
	/// Rebuilds the four columns empty and disabled, clears the undo record and, outside demo mode,
	/// refills the cells from the saved game; GetTotalTabela runs last so the sum rows match
	/// whatever was loaded.
	/// </summary>
	public void Setup ()
	{
		rodada = 0;
		rodadaAnterior = 1;
		descendente = new Coluna ("Bloco", "Descendente", linhas);
		ascendente = new Coluna ("Bloco", "Ascendente", linhas);
		seco = new Coluna ("Bloco", "Seco", linhas);
		desordem = new Coluna ("Bloco", "Desordem", linhas);

		indexAnterior = -1;
		colunaAnterior = "ND";

		descendente.DesabilitaColuna ();
		ascendente.DesabilitaColuna ();
		seco.DesabilitaColuna ();
		desordem.DesabilitaColuna ();

		if (!gameManager.GetComponent<GameManager> ().GetDemo ()) {
			LoadGame ();
		}
			GetTotalTabela ();
	}

	/// <summary>
	/// Each Yam string is a comma-separated list in row order, as SaveGame writes it; rows 6–8, 16
	/// and 17 are skipped because GetTotalTabela recomputes them.
	/// </summary>
	public void LoadGame ()
	{	
		jogo = gameManager.GetComponent<GameManager> ().LoadGame ();

		string[] _descendente = jogo.GetYamDescendente ().Split (',');
		string[] _ascendente = jogo.GetYamAscendente ().Split (',');
		string[] _seco = jogo.GetYamSeco ().Split (',');
		string[] _desordem = jogo.GetYamDesordem ().Split (',');
		// An exception at any row, such as a list with fewer than 18 entries, ends the loop; rows
		// filled before it keep their loaded values and the rest keep what Setup gave them.
		try {
			for (int i = 0; i < linhas; i++) {
				if (i != 6 && i != 7 && i != 8 && i != 16 && i != 17) {
					descendente.setValorDescendente (_descendente [i], i, true);
					ascendente.setValorAscendente (_ascendente [i], i, true);
					seco.setValorSeco (_seco [i], i, true);
					desordem.setValorDesordem (_desordem [i], i, true);
				}
			}
		} catch (Exception) {

		}
	}


	/// <summary>
	/// Enables only the next free cell the column reports, green when the current roll fits that
	/// row and red when it does not; an index not handled below, such as -1, leaves the whole
	/// column disabled.
	/// </summary>
	public void ProximaDescendente ()
	{
		jogo = gameManager.GetComponent<GameManager> ().GetJogo ();
		Color cor = Color.green;
		int indexDescendente = descendente.getProximaDescendenteLivre ();
		descendente.DesabilitaColuna ();
		
		if (indexDescendente > -1 && indexDescendente < 6) {
			// The roll string is searched as text for the row's face digit, so row 2 is green only
			// if GetSomaDados contains "3".
			if (jogo.GetSomaDados().IndexOf ((indexDescendente + 1).ToString ()) != -1) {
				descendente.HabilitaCelula (indexDescendente, cor);
			} else {
				descendente.HabilitaCelula (indexDescendente, Color.red);
			}
		} else if (indexDescendente == 9) {
			// Rows 9–12 and 15 are green when the matching Jogo value for this roll is above zero.
			if (jogo.GetValorQuadra () > 0) {
				descendente.HabilitaCelula (indexDescendente, cor);
			} else {
				descendente.HabilitaCelula (indexDescendente, Color.red);
			}
		} else if (indexDescendente == 10) {
			if (jogo.GetValorFullHand () > 0) {
				descendente.HabilitaCelula (indexDescendente, cor);
			} else {
				descendente.HabilitaCelula (indexDescendente, Color.red);
			}
		} else if (indexDescendente == 11) {
			if (jogo.GetSequenciaMinima () > 0) {
				descendente.HabilitaCelula (indexDescendente, cor);
			} else {
				descendente.HabilitaCelula (indexDescendente, Color.red);
			}
		} else if (indexDescendente == 12) {
			if (jogo.GetSequenciaMaxima () > 0) {
				descendente.HabilitaCelula (indexDescendente, cor);
			} else {
				descendente.HabilitaCelula (indexDescendente, Color.red);
			}
		} else if (indexDescendente == 13) {
			// Row 13 has no condition here and is always offered green when it is next.
			descendente.HabilitaCelula (indexDescendente, cor);
		} else if (indexDescendente == 14) {
			// Row 14 depends on row 13: if row 13 is empty the cell stays disabled, if it holds
			// "0" it is green, otherwise it is green only when that value is below round points
			// plus bonus, e.g. 18 < 20 + 2 gives green and 25 gives red.
			string valorMinimo = descendente.getCelula (13);

			if (!valorMinimo.Equals (string.Empty)) {
				if (!valorMinimo.Equals ("0")) {
					if (int.Parse (valorMinimo) < (jogo.GetPontosRodada () + jogo.GetPontosBonus ())) {
						descendente.HabilitaCelula (indexDescendente, cor);
					} else {
						descendente.HabilitaCelula (indexDescendente, Color.red);
					}
				} else {
					descendente.HabilitaCelula (indexDescendente, cor);
				}
			}
		} else if (indexDescendente == 15) {
			if (jogo.GetValorYam () > 0) {
				descendente.HabilitaCelula (indexDescendente, cor);
			} else {
				descendente.HabilitaCelula (indexDescendente, Color.red);
			}
		}
	}

	/// <summary>
	/// Same flow as ProximaDescendente with the 13/14 pair reversed: row 14 is always green, and
	/// row 13 needs row 14 filled and, unless that is "0", greater than round points plus bonus.
	/// </summary>
	public void ProximaAscendente ()
	{
		Color cor = Color.green;
		jogo = gameManager.GetComponent<GameManager> ().GetJogo ();
		int indexAscendente = ascendente.getProximaAscendenteLivre ();
		ascendente.DesabilitaColuna ();

		if (indexAscendente > -1 && indexAscendente < 6) {
			if (jogo.GetSomaDados().IndexOf ((indexAscendente + 1).ToString ()) != -1) {
				ascendente.HabilitaCelula (indexAscendente, cor);
			} else {
				ascendente.HabilitaCelula (indexAscendente, Color.red);
			}
		} else if (indexAscendente == 9) {
			if (jogo.GetValorQuadra () > 0) {
				ascendente.HabilitaCelula (indexAscendente, cor);
			} else {
				ascendente.HabilitaCelula (indexAscendente, Color.red);
			}
		} else if (indexAscendente == 10) {
			if (jogo.GetValorFullHand () > 0) {
				ascendente.HabilitaCelula (indexAscendente, cor);
			} else {
				ascendente.HabilitaCelula (indexAscendente, Color.red);
			}
		} else if (indexAscendente == 11) {
			if (jogo.GetSequenciaMinima () > 0) {
				ascendente.HabilitaCelula (indexAscendente, cor);
			} else {
				ascendente.HabilitaCelula (indexAscendente, Color.red);
			}
		} else if (indexAscendente == 12) {
			if (jogo.GetSequenciaMaxima () > 0) {
				ascendente.HabilitaCelula (indexAscendente, cor);
			} else {
				ascendente.HabilitaCelula (indexAscendente, Color.red);
			}
		} else if (indexAscendente == 13) {
			string valorMaximo = ascendente.getCelula (14);

			if (!valorMaximo.Equals (string.Empty)) {
				if (!valorMaximo.Equals ("0")) {
					if (int.Parse (valorMaximo) > (jogo.GetPontosRodada () + jogo.GetPontosBonus ())) {
						ascendente.HabilitaCelula (indexAscendente, cor);
					} else {
						ascendente.HabilitaCelula (indexAscendente, Color.red);
					}
				} else {
					ascendente.HabilitaCelula (indexAscendente, cor);
				}
			}

		} else if (indexAscendente == 14) {
			ascendente.HabilitaCelula (indexAscendente, cor);
		} else if (indexAscendente == 15) {
			if (jogo.GetValorYam () > 0) {
				ascendente.HabilitaCelula (indexAscendente, cor);
			} else {
				ascendente.HabilitaCelula (indexAscendente, Color.red);
			}
		}
	}

	/// <summary>
	/// Unlike the two ordered columns, every empty scoring row is enabled in one pass and the
	/// column is not disabled first, so cells enabled by an earlier call stay enabled.
	/// </summary>
	public void ProximaDesordem ()
	{
		Color cor = Color.green;
		jogo = gameManager.GetComponent<GameManager> ().GetJogo ();
		bool minimoPreenchido = false;
		bool maximoPreenchido = false;
		for (int i = 0; i < linhas; i++) {
			if (i > -1 && i < 6) {
				if (desordem.getCelula (i).Equals (string.Empty)) {
					if (jogo.GetSomaDados().IndexOf ((i + 1).ToString ()) != -1) {
						desordem.HabilitaCelula (i, cor);
					} else {
						desordem.HabilitaCelula (i, Color.red);
					}
				}
			} else if (i == 9) {
				if (desordem.getCelula (i).Equals (string.Empty)) {
					if (jogo.GetValorQuadra () > 0) {
						desordem.HabilitaCelula (i, Color.green);
					} else {
						desordem.HabilitaCelula (i, Color.red);
					}
				}
			} else if (i == 10) {
				if (desordem.getCelula (i).Equals (string.Empty)) {
					if (jogo.GetValorFullHand () > 0) {
						desordem.HabilitaCelula (i, Color.green);
					} else {
						desordem.HabilitaCelula (i, Color.red);
					}
				}
			} else if (i == 11) {
				if (desordem.getCelula (i).Equals (string.Empty)) {
					if (jogo.GetSequenciaMinima () > 0) {
						desordem.HabilitaCelula (i, Color.green);
					} else {
						desordem.HabilitaCelula (i, Color.red);
					}
				}
			} else if (i == 12) {
				if (desordem.getCelula (i).Equals (string.Empty)) {
					if (jogo.GetSequenciaMaxima () > 0) {
						desordem.HabilitaCelula (i, Color.green);
					} else {
						desordem.HabilitaCelula (i, Color.red);
					}
				}
				
			} else if (i == 13) {
				// Row 13 is enabled even if already filled: green when row 14 is empty or "0",
				// otherwise green only if row 14's value exceeds round points plus bonus; a filled
				// row 14 sets maximoPreenchido.
				string valorMaximo = desordem.getCelula (14);

				if (!valorMaximo.Equals (string.Empty)) {
					maximoPreenchido = true;
					if (!valorMaximo.Equals ("0")) {
						if (int.Parse (valorMaximo) > (jogo.GetPontosRodada () + jogo.GetPontosBonus ())) {
							desordem.HabilitaCelula (i, cor);
						} else {
							desordem.HabilitaCelula (i, Color.red);
						}
					} else {
						desordem.HabilitaCelula (i, cor);
					}
				} else {
					desordem.HabilitaCelula (i, cor);
				}

			} else if (i == 14) {
				// Mirror of row 13, e.g. row 13 holding "12" with 15 round points and 0 bonus
				// gives 12 < 15, so row 14 is green and minimoPreenchido is set for the step after
				// the loop.
				string valorMinimo = desordem.getCelula (13);

				if (!valorMinimo.Equals (string.Empty)) {
					minimoPreenchido = true;
					if (!valorMinimo.Equals ("0")) {
						if (int.Parse (valorMinimo) < (jogo.GetPontosRodada () + jogo.GetPontosBonus ())) {
							desordem.HabilitaCelula (i, cor);
						} else {
							desordem.HabilitaCelula (i, Color.red);
						}
					} else {
						desordem.HabilitaCelula (i, cor);
					}
				} else {
					desordem.HabilitaCelula (i, cor);
				}

			} else if (i == 15) {
				if (desordem.getCelula (i).Equals (string.Empty)) {
					if (jogo.GetValorYam () > 0) {
						desordem.HabilitaCelula (i, Color.green);
					} else {
						desordem.HabilitaCelula (i, Color.red);
					}
				}
			}
		}

		// Runs after the loop because the loop enables rows 13 and 14 regardless of their
		// contents; a filled row 13 or 14 ends up disabled in white.
		if (minimoPreenchido) {
			desordem.DesabilitaCelula (13, Color.white);
		}
		if (maximoPreenchido) {
			desordem.DesabilitaCelula (14, Color.white);
		}
	}

	/// <summary>
	/// Green cells are only possible on the first throw of a round; on any later throw each empty
	/// scoring row is enabled red. On the first throw the rows follow ProximaDesordem's rules,
	/// including re-disabling a filled row 13 or 14 afterwards.
	/// </summary>
	public void ProximaSeco ()
	{
		Color cor = Color.green;
		jogo = gameManager.GetComponent<GameManager> ().GetJogo ();
		bool minimoPreenchido = false;
		bool maximoPreenchido = false;
		seco.DesabilitaColuna ();
		for (int i = 0; i < linhas; i++) {

			// GetLancamento is compared with JogarDadosManager.LANCAMENTO_PRIMEIRO on every row,
			// so one call applies a single branch to the whole column.
			if (jogo.GetLancamento() == JogarDadosManager.LANCAMENTO_PRIMEIRO) { 
				if (i >= 0 && i <= 5) {
					if (seco.getCelula (i).Equals (string.Empty)) {
						if (jogo.GetSomaDados().IndexOf ((i + 1).ToString ()) != -1) {
							seco.HabilitaCelula (i, cor);
						} else {
							seco.HabilitaCelula (i, Color.red);
						}
					}
				} else if (i == 9) {
					if (jogo.GetValorQuadra () > 0) {
						if (seco.getCelula (i).Equals (string.Empty))
							seco.HabilitaCelula (i, cor);
					} else {
						if (seco.getCelula (i).Equals (string.Empty))
							seco.HabilitaCelula (i, Color.red);
					}
				} else if (i == 10) {
					if (jogo.GetValorFullHand () > 0) {
						if (seco.getCelula (i).Equals (string.Empty))
							seco.HabilitaCelula (i, cor);
					} else {
						if (seco.getCelula (i).Equals (string.Empty))
							seco.HabilitaCelula (i, Color.red);
					}
				} else if (i == 11) {
					if (jogo.GetSequenciaMinima () > 0) {
						if (seco.getCelula (i).Equals (string.Empty))
							seco.HabilitaCelula (i, cor);
					} else {
						if (seco.getCelula (i).Equals (string.Empty))
							seco.HabilitaCelula (i, Color.red);
					}
				} else if (i == 12) {
					if (jogo.GetSequenciaMaxima () > 0) {
						if (seco.getCelula (i).Equals (string.Empty))
							seco.HabilitaCelula (i, cor);
					} else {
						if (seco.getCelula (i).Equals (string.Empty))
							seco.HabilitaCelula (i, Color.red);
					}
					
				} else if (i == 13) {
					string valorMaximo = seco.getCelula (14);
					
					if (!valorMaximo.Equals (string.Empty)) {
						maximoPreenchido = true;
						if (!valorMaximo.Equals ("0")) {
							if (int.Parse (valorMaximo) > (jogo.GetPontosRodada () + jogo.GetPontosBonus ())) {
								seco.HabilitaCelula (i, cor);
							} else {
								seco.HabilitaCelula (i, Color.red);
							}
						} else {
							seco.HabilitaCelula (i, cor);
						}
					} else {
						seco.HabilitaCelula (i, cor);
					}
					
				} else if (i == 14) {
					string valorMinimo = seco.getCelula (13);
					
					if (!valorMinimo.Equals (string.Empty)) {
						minimoPreenchido = true;
						if (!valorMinimo.Equals ("0")) {
							if (int.Parse (valorMinimo) < (jogo.GetPontosRodada () + jogo.GetPontosBonus ())) {
								seco.HabilitaCelula (i, cor);
							} else {
								seco.HabilitaCelula (i, Color.red);
							}
						} else {
							seco.HabilitaCelula (i, cor);
						}
					} else {
						seco.HabilitaCelula (i, cor);
					}
					
				} else if (i == 15) {
					if (jogo.GetValorYam () > 0) {
						if (seco.getCelula (i).Equals (string.Empty))
							seco.HabilitaCelula (i, cor);
					} else {
						if (seco.getCelula (i).Equals (string.Empty))
							seco.HabilitaCelula (i, Color.red);
					}
				}
			} else {
				// Later throws skip the sum rows and enable each remaining empty row, 13 and 14
				// included, in red; the preenchido flags stay false in this branch.
				if (i != 6 && i != 7 && i != 8 && i != 16 && i != 17) {
					if (seco.getCelula (i).Equals (string.Empty))
						seco.HabilitaCelula (i, Color.red);
				}
			}
		}

		if (minimoPreenchido) {
			seco.DesabilitaCelula (13, Color.white);
		}
		if (maximoPreenchido) {
			seco.DesabilitaCelula (14, Color.white);
		}
	}

	/// <summary>
	/// Erases the recorded cell only when it was written in the current round; "ND" matches no
	/// column, so nothing is erased right after IncrementeRodada or Setup.
	/// </summary>
	public void setApagaCelulaAnterior ()
	{
		if (indexAnterior > -1 && rodadaAnterior == rodada) {
			if (colunaAnterior.Equals ("Descendente")) {
				descendente.setApagaCelula (indexAnterior);
			} else if (colunaAnterior.Equals ("Ascendente")) {
				ascendente.setApagaCelula (indexAnterior);
			} else if (colunaAnterior.Equals ("Seco")) {
				seco.setApagaCelula (indexAnterior);
			} else if (colunaAnterior.Equals ("Desordem")) {
				desordem.setApagaCelula (indexAnterior);
			}
		}
	}

	/// <summary>
	/// index arrives one-based and becomes a row number. Trace: in round 0 the first call sees
	/// rodadaAnterior 1, erases nothing and sets rodadaAnterior to 0; a second call in the same
	/// round erases the previous cell before writing the new one.
	/// </summary>
	public void  setValorDescendente (int index)
	{
		index--;
		if (indexAnterior == -1)
			indexAnterior = index;
		if (rodadaAnterior == rodada) {
			setApagaCelulaAnterior ();
			indexAnterior = index;
		}

		// Rows 0–5, 13 and 14 store round points minus bonus, e.g. 20 − 5 = "15"; every other row
		// stores the round points unchanged.
		if ((index >= 0 && index <= 5) || (index == 13 || index == 14)) {
			descendente.setValorDescendente ((jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontosRodada () - jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontosBonus ()).ToString (), index, false);
		} else {
			descendente.setValorDescendente (jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontosRodada ().ToString (), index, false);
		}

		// Records this write for a later undo, recomputes and shows the total, then marks a point
		// as registered, which IncrementeRodada checks before closing the round.
		colunaAnterior = "Descendente";
		rodadaAnterior = rodada;
		jogo.SetPontosTotal (GetTotalTabela ());
		AtualizaPontuacaoAtual ();
		jogarDadosManager.GetComponent<JogarDadosManager> ().SetPontoRegistrado (true);
	}

	/// <summary>
	/// Same flow as setValorDescendente, writing into the Ascendente column.
	/// </summary>
	public void  setValorAscendente (int index)
	{

		index--;
		if (indexAnterior == -1)
			indexAnterior = index;

		if (rodadaAnterior == rodada) {
			setApagaCelulaAnterior ();
			indexAnterior = index;
		}

		if ((index >= 0 && index <= 5) || (index == 13 || index == 14)) {
			ascendente.setValorAscendente ((jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontosRodada () - jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontosBonus ()).ToString (), index, false);
		} else {
			ascendente.setValorAscendente (jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontosRodada ().ToString (), index, false);
		}

		colunaAnterior = "Ascendente";
		rodadaAnterior = rodada;
		jogo.SetPontosTotal (GetTotalTabela ());
		AtualizaPontuacaoAtual ();
		jogarDadosManager.GetComponent<JogarDadosManager> ().SetPontoRegistrado (true);
	}

	/// <summary>
	/// Same flow as setValorDescendente, writing into the Seco column.
	/// </summary>
	public void  setValorSeco (int index)
	{
		index--;
		if (indexAnterior == -1)
			indexAnterior = index;

		if (rodadaAnterior == rodada) {
			setApagaCelulaAnterior ();
			indexAnterior = index;
		}

		if ((index >= 0 && index <= 5) || (index == 13 || index == 14)) {
			seco.setValorSeco ((jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontosRodada () - jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontosBonus ()).ToString (), index, false);
		} else {
			seco.setValorSeco (jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontosRodada ().ToString (), index, false);
		}

		colunaAnterior = "Seco";
		rodadaAnterior = rodada;
		jogo.SetPontosTotal (GetTotalTabela ());
		AtualizaPontuacaoAtual ();
		jogarDadosManager.GetComponent<JogarDadosManager> ().SetPontoRegistrado (true);
	}

	/// <summary>
	/// Same flow as setValorDescendente, writing into the Desordem column.
	/// </summary>
	public void  setValorDesordem (int index)
	{
		index--;
		if (indexAnterior == -1)
			indexAnterior = index;
		
		if (rodadaAnterior == rodada) {
			setApagaCelulaAnterior ();
			indexAnterior = index;
		}

		if ((index >= 0 && index <= 5) || (index == 13 || index == 14)) {
			desordem.setValorDesordem ((jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontosRodada () - jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontosBonus ()).ToString (), index, false);
		} else {
			desordem.setValorDesordem (jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontosRodada ().ToString (), index, false);
		}

		colunaAnterior = "Desordem";
		rodadaAnterior = rodada;
		jogo.SetPontosTotal (GetTotalTabela ());
		AtualizaPontuacaoAtual ();
		jogarDadosManager.GetComponent<JogarDadosManager> ().SetPontoRegistrado (true);
	}

	/// <summary>
	/// Closes the round, clears the stored roll and hands jogo back to GameManager; the last two
	/// steps run even when IncrementeRodada refuses to close the round.
	/// </summary>
	public void SalvarPontos()
	{
		IncrementeRodada ();
		jogo.SetSomaDados (string.Empty);
		gameManager.GetComponent<GameManager> ().SetJogo (jogo);
	}

	/// <summary>
	/// Closing a round requires a point registered through a setValor* call; without one the table
	/// is shaken for 2 seconds and the not-allowed sound plays.
	/// </summary>
	public void IncrementeRodada ()
	{
		if (jogarDadosManager.GetComponent<JogarDadosManager> ().GetPontoRegistrado ()) {
			gameManager.GetComponent<GameManager> ().PlaySound (Sounds.menu_click, 1f);
			// Clearing the undo record and disabling every column means this round's choice can no
			// longer be erased or changed.
			indexAnterior = -1;
			colunaAnterior = "ND";
			descendente.DesabilitaColuna ();
			ascendente.DesabilitaColuna ();
			seco.DesabilitaColuna ();
			desordem.DesabilitaColuna ();
			SaveGame ();
			// Advancing rodada leaves rodadaAnterior one behind, so the next setValor* call writes
			// without erasing anything.
			rodada++;
			jogo.SetPontosTotal (GetTotalTabela ());
			AtualizaPontuacaoAtual ();


			jogarDadosManager.GetComponent<JogarDadosManager> ().HideTabela();
			jogarDadosManager.GetComponent<JogarDadosManager> ().IniciarRodada ();
		} else {
			iTween.ShakePosition(GameObject.Find("Canvas/Jogar/SettingsWindow/Tabela").gameObject, new Vector3(10,10,0), 2);
			gameManager.GetComponent<GameManager> ().PlaySound (Sounds.nao_permitido, 1f);
		}
	}

	/// <summary>
	/// True if any row of any column is empty. Rows 6–8, 16 and 17 count too, so the result relies
	/// on GetTotalTabela having filled them; SaveGame treats false as the end of the game.
	/// </summary>
	public bool isCelulaDiponivel ()
	{
		for (int i = 0; i < linhas; i++) {
			if (descendente.getCelula (i).Equals (string.Empty) || ascendente.getCelula (i).Equals (string.Empty) || seco.getCelula (i).Equals (string.Empty) || desordem.getCelula (i).Equals (string.Empty)) {
				return true;

			}
		}
		return false;
	}

	/// <summary>
	/// Clears every row of every column, including cells Setup may have loaded, then recomputes the
	/// sum rows from the emptied cells.
	/// </summary>
	public void InicializarTabela ()
	{
		Setup ();
		for (int i = 0; i < linhas; i++) {

			descendente.setValorDescendente (string.Empty, i, true);
			ascendente.setValorAscendente (string.Empty, i, true);
			seco.setValorSeco (string.Empty, i, true);
			desordem.setValorDesordem (string.Empty, i, true);
		}
		GetTotalTabela ();
	}


	/// <summary>
	/// Each column becomes its 18 cells each followed by a comma, so the string ends with a comma;
	/// splitting it gives 19 parts, of which LoadGame reads the first 18. The sum rows are saved
	/// too but LoadGame ignores them.
	/// </summary>
	public void SaveGame ()
	{
		string desc = string.Empty;
		string asc = string.Empty;
		string sec = string.Empty;
		string desor = string.Empty;

		for (int i = 0; i < linhas; i++) {
			desc += descendente.getCelula (i) + ",";
			asc += ascendente.getCelula (i) + ",";
			sec += seco.getCelula (i) + ",";
			desor += desordem.getCelula (i) + ",";
		}

		jogo.SetYamDescendente (desc);
		jogo.SetYamAscendente (asc);
		jogo.SetYamSeco (sec);
		jogo.SetYamDesordem (desor);

		jogo.SetSomaDados (string.Empty);
		jogo.SetPontosTotal (GetTotalTabela ());
		AtualizaPontuacaoAtual ();


		jogo.SetYamDescendente (desc);
		jogo.SetYamAscendente (asc);
		jogo.SetYamSeco (sec);
		jogo.SetYamDesordem (desor);
		gameManager.GetComponent<GameManager> ().SetJogo (jogo);

		// A full card ends the game: the score is posted with Time.time as text, and after a
		// 1-second delay the final score is shown and the player's record is replaced and saved if
		// the total beats it.
		if (!isCelulaDiponivel ()) {
			gameManager.GetComponent<GameManager> ().LeaderboardsPost(jogo, Time.time.ToString());
			StartCoroutine (gameManager.GetComponent<GameManager> ().DelayAction (1.0f, delegate {
				jogarDadosManager.GetComponent<JogarDadosManager>().ShowPontuacaoFinal();
				if (jogo.GetPontosTotal() > jogo.GetMeuRecorde())
				{
					jogo.SetMeuRecorde(jogo.GetPontosTotal());
					jogo.SavePlayer();
				}
			}));
		}
	}

	/// <summary>
	/// A stored total of zero is treated as not yet computed and is recomputed from the table; the
	/// value then goes to JogarDadosManager's final score and to both Total labels.
	/// </summary>
	public void AtualizaPontuacaoAtual ()
	{
		if (jogo.GetPontosTotal () == 0)
			jogo.SetPontosTotal (GetTotalTabela ());

		jogarDadosManager.GetComponent<JogarDadosManager> ().SetPontuacaoFinal (jogo.GetPontosTotal ().ToString ());
		GameObject.Find ("Canvas/Jogar/SettingsWindow/Tabela/Total").GetComponent<Text> ().text = "Total  " + jogo.GetPontosTotal ().ToString ();
		GameObject.Find ("Canvas/Jogar/SettingsWindow/Tabela/Total/Total").GetComponent<Text> ().text = "Total  " + jogo.GetPontosTotal ().ToString ();

	}

	/// <summary>
	/// For each column, row 6 gets Coluna's upper sum, row 7 gets a bonus of 30 when that sum is at
	/// least 60, row 8 gets their total, row 16 gets the lower sum and row 17 gets row 8 plus row
	/// 16. E.g. an upper sum of 63 gives bonus 30 and row 8 = 93, and with a lower sum of 120 row
	/// 17 = 213. Returns the four row-17 values added together, and rewrites the sum cells on every
	/// call.
	/// </summary>
	public int GetTotalTabela ()
	{
		int totalDescendente, totalAscendente, totalSeco, totalDesordem;
		int soma = 0;
		int bonus = 0;

		soma = descendente.getTotalColunaSuperior ();
		descendente.setCelula (soma.ToString (), 6, true);

		if (soma >= 60) {
			bonus = 30;
		}

		totalDescendente = soma + bonus;
		descendente.setCelula (bonus.ToString (), 7, true);
		descendente.setCelula (totalDescendente.ToString (), 8, true);

		bonus = 0;

		soma = ascendente.getTotalColunaSuperior ();
		ascendente.setCelula (soma.ToString (), 6, true);

		if (soma >= 60) {
			bonus = 30;
		}

		totalAscendente = soma + bonus;
		ascendente.setCelula (bonus.ToString (), 7, true);
		ascendente.setCelula (totalAscendente.ToString (), 8, true);

		bonus = 0;

		soma = seco.getTotalColunaSuperior ();
		seco.setCelula (soma.ToString (), 6, true);

		if (soma >= 60) {
			bonus = 30;
		}

		totalSeco = soma + bonus;
		seco.setCelula (bonus.ToString (), 7, true);
		seco.setCelula (totalSeco.ToString (), 8, true);

		bonus = 0;

		soma = desordem.getTotalColunaSuperior ();
		desordem.setCelula (soma.ToString (), 6, true);

		if (soma >= 60) {
			bonus = 30;
		}
		
		totalDesordem = soma + bonus;
		desordem.setCelula (bonus.ToString (), 7, true);
		desordem.setCelula (totalDesordem.ToString (), 8, true);

		int totalDescendenteInferior = descendente.getTotalColunaInferior ();
		int totalAscendenteInferior = ascendente.getTotalColunaInferior ();
		int totalSecoInferior = seco.getTotalColunaInferior ();
		int totalDesordemInferior = desordem.getTotalColunaInferior ();

		descendente.setCelula (totalDescendenteInferior.ToString (), 16, true);
		ascendente.setCelula (totalAscendenteInferior.ToString (), 16, true);
		seco.setCelula (totalSecoInferior.ToString (), 16, true);
		desordem.setCelula (totalDesordemInferior.ToString (), 16, true);

		descendente.setCelula ((totalDescendente + totalDescendenteInferior).ToString (), 17, true);
		ascendente.setCelula ((totalAscendente + totalAscendenteInferior).ToString (), 17, true);
		seco.setCelula ((totalSeco + totalSecoInferior).ToString (), 17, true);
		desordem.setCelula ((totalDesordem + totalDesordemInferior).ToString (), 17, true);

		int total = totalDescendente + totalDescendenteInferior + totalAscendente + totalAscendenteInferior + totalSeco + totalSecoInferior + totalDesordem + totalDesordemInferior;

		return total;
	}

	/// <summary>
	/// Each *Disponivel check is true while at least one column still has that row empty; here it
	/// is row 9.
	/// </summary>
	public bool quadraDisponivel ()
	{
		if (descendente.getCelula (9).Equals (string.Empty) || ascendente.getCelula (9).Equals (string.Empty) || seco.getCelula (9).Equals (string.Empty) || desordem.getCelula (9).Equals (string.Empty))
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Same check for row 10.
	/// </summary>
	public bool fullHandDisponivel ()
	{
		if (descendente.getCelula (10).Equals (string.Empty) || ascendente.getCelula (10).Equals (string.Empty) || seco.getCelula (10).Equals (string.Empty) || desordem.getCelula (10).Equals (string.Empty))
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Same check for row 11.
	/// </summary>
	public bool sequenciaMinimaDisponivel ()
	{
		if (descendente.getCelula (11).Equals (string.Empty) || ascendente.getCelula (11).Equals (string.Empty) || seco.getCelula (11).Equals (string.Empty) || desordem.getCelula (11).Equals (string.Empty))
			return true;
		
		return false;
	}

	/// <summary>
	/// Same check for row 12.
	/// </summary>
	public bool sequenciaMaximaDisponivel ()
	{
		if (descendente.getCelula (12).Equals (string.Empty) || ascendente.getCelula (12).Equals (string.Empty) || seco.getCelula (12).Equals (string.Empty) || desordem.getCelula (12).Equals (string.Empty))
			return true;
		
		return false;
	}

	/// <summary>
	/// Same check for row 15.
	/// </summary>
	public bool yamDisponivel ()
	{
		if (descendente.getCelula (15).Equals (string.Empty) || ascendente.getCelula (15).Equals (string.Empty) || seco.getCelula (15).Equals (string.Empty) || desordem.getCelula (15).Equals (string.Empty))
			return true;
		
		return false;
	}
	
	private IEnumerator _DelayAction (float dtime, System.Action callback)
	{
		yield return new WaitForSeconds (dtime);
		callback ();
	}


	/// <summary>
	/// Derives the round number from the cells alone, as 1 plus the filled scoring cells across the
	/// four columns; three filled cells give 4, and a full card (13 scoring rows × 4 columns) gives
	/// 53. The local rodada is separate from the field of the same name.
	/// </summary>
	public int RodadaAtual ()
	{
		int rodada = 1;

		for (int i = 0; i < linhas; i++) {
			if (i != 6 && i != 7 && i != 8 && i != 16 && i != 17) {
				if (!descendente.getCelula (i).Equals (string.Empty))
					rodada++;
				
				if (!ascendente.getCelula (i).Equals (string.Empty))
					rodada++;

				if (!seco.getCelula (i).Equals (string.Empty))
					rodada++;
				
				if (!desordem.getCelula (i).Equals (string.Empty))
					rodada++;
			}
		}
		return rodada;
	}
}
