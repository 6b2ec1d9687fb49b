/*
 * Wraps one column of the score sheet: the constructor finds its cells by path once, and the other
 * methods read, write, open and close them through their Text, Image and Button. Scoring rows are
 * 0 to 5 and 9 to 15; rows 6 to 8 and after 15 are summed by neither total and skipped when
 * looking for a free cell. The player's writes go through the setValor methods, while setCelula
 * and setApagaCelula write the text as given.
 */
using UnityEngine;
using UnityEngine.UI;

// One column of the score sheet; its cells are the scene objects bloco/nome/0 .. bloco/nome/(linhas - 1).
public class Coluna
{
    private GameObject[] celulas;

    public Coluna(string bloco, string nome, int linhas)
    {
        celulas = new GameObject[linhas];
        for (int i = 0; i < linhas; i++)
        {
            // GameObject.Find gives null for a missing path, and any later use of that row then
            // throws.
            celulas[i] = GameObject.Find(bloco + "/" + nome + "/" + i);
        }
    }

    public string getCelula(int i)
    {
        return celulas[i].GetComponent<Text>().text;
    }

    public void setCelula(string valor, int i, bool carregado)
    {
        celulas[i].GetComponent<Text>().text = valor;
    }

    // carregado: valor as it is (a saved sheet, or clearing); else the player's choice, which scores 0 in a cell opened red.
    public void setValorDescendente(string valor, int i, bool carregado)
    {
        // Only an exact Color.red zeroes the value; for example, choosing 18 in a red cell writes
        // "0".
        if (!carregado && celulas[i].GetComponent<Image>().color.Equals(Color.red))
        {
            valor = "0";
        }
        setCelula(valor, i, carregado);
    }

    public void setValorAscendente(string valor, int i, bool carregado)
    {
        setValorDescendente(valor, i, carregado);
    }

    public void setValorSeco(string valor, int i, bool carregado)
    {
        setValorDescendente(valor, i, carregado);
    }

    public void setValorDesordem(string valor, int i, bool carregado)
    {
        setValorDescendente(valor, i, carregado);
    }

    public void setApagaCelula(int i)
    {
        setCelula(string.Empty, i, true);
    }

    public void HabilitaCelula(int i, Color cor)
    {
        celulas[i].GetComponent<Button>().enabled = true;
        celulas[i].GetComponent<Image>().color = cor;
    }

    public void DesabilitaCelula(int i, Color cor)
    {
        celulas[i].GetComponent<Button>().enabled = false;
        celulas[i].GetComponent<Image>().color = cor;
    }

    public void DesabilitaColuna()
    {
        for (int i = 0; i < celulas.Length; i++)
        {
            DesabilitaCelula(i, Color.white);
        }
    }

    /// <summary>
    /// Searches from the top and returns the first empty scoring row, or -1 when every scoring row
    /// is filled.
    /// </summary>
    public int getProximaDescendenteLivre()
    {
        for (int i = 0; i < celulas.Length; i++)
        {
            if (isLivre(i))
                return i;
        }
        return -1;
    }

    public int getProximaAscendenteLivre()
    {
        // Searches from the bottom: rows 15 to 9, then 5 to 0; -1 when all are filled.
        for (int i = celulas.Length - 1; i >= 0; i--)
        {
            if (isLivre(i))
                return i;
        }
        return -1;
    }

    public int getTotalColunaSuperior()
    {
        return getSoma(0, 5);
    }

    public int getTotalColunaInferior()
    {
        return getSoma(9, 15);
    }

    // A scoring row (0-5, 9-15) that is still empty.
    private bool isLivre(int i)
    {
        return (i <= 5 || (i >= 9 && i <= 15)) && getCelula(i).Equals(string.Empty);
    }

    private int getSoma(int primeira, int ultima)
    {
        // Empty cells add nothing, and a text that isn't a number makes int.Parse throw.
        int soma = 0;
        for (int i = primeira; i <= ultima; i++)
        {
            if (!getCelula(i).Equals(string.Empty))
                soma += int.Parse(getCelula(i));
        }
        return soma;
    }
}
