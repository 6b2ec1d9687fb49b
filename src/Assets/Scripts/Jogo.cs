/*
 * Keeps the player's profile and saved game in public fields and stores them as XML in one file
 * under Application.persistentDataPath. SavePlayer serializes the whole instance and replaces the
 * file. LoadPlayer deserializes a second instance and copies every public field into this one, so
 * callers keep the same object. The Get and Set methods only read or write a field, with no
 * checks, so a change reaches the file only when SavePlayer is called after it.
 */
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using UnityEngine;

// The player profile and the saved game, kept in a file of Application.persistentDataPath.
public class Jogo
{
    /// <summary>
    /// These initial values stay when no file exists. An element missing from the file also keeps
    /// them, since XmlSerializer builds its copy with the parameterless constructor, which runs
    /// these initializers.
    /// </summary>
    public string identificacaoDispositivo = string.Empty;
    public string senha = string.Empty;
    public string jogadorNome = string.Empty;
    public string backGround = string.Empty;
    public string language = "English";
    public string texturaDado = string.Empty;
    public string ultimaClassificaoOnline = string.Empty;
    public string yamDescendente = string.Empty;
    public string yamAscendente = string.Empty;
    public string yamSeco = string.Empty;
    public string yamDesordem = string.Empty;
    public string somaDados = string.Empty;
    /// <summary>
    /// Integer fields start at 0 when nothing is loaded, and nothing in this class bounds them.
    /// </summary>
    public int valorQuadra;
    public int valorFullHand;
    public int sequenciaMinima;
    public int sequenciaMaxima;
    public int valorYam;
    public int pontosRodada;
    public int pontosBonus;
    public int lancamento;
    public int pontosTotal;
    public int meuRecorde;
    public bool soundOn;
    public bool musicOn;

    /// <summary>
    /// The path is rebuilt on each call, so changing persistentDataPath between a save and a load
    /// makes them use different files.
    /// </summary>
    private static string Arquivo()
    {
        return Path.Combine(Application.persistentDataPath, "jogo.xml");
    }

    public void LoadPlayer()
    {
        // With no file nothing changes: a new instance keeps its initial values, for example
        // language "English" and soundOn false.
        if (File.Exists(Arquivo()))
        {
            using (FileStream arquivo = File.OpenRead(Arquivo()))
            {
                // Malformed XML, or XML with another root element, makes Deserialize throw. The
                // exception leaves this method with every field untouched, since copying only
                // begins afterwards.
                Jogo salvo = (Jogo)new XmlSerializer(typeof(Jogo)).Deserialize(arquivo);
                // GetFields with no flags gives only public fields, and all of them are instance
                // fields here. A new public field is therefore loaded with no change to this loop,
                // while a private one would be neither saved nor loaded.
                foreach (FieldInfo campo in typeof(Jogo).GetFields())
                    campo.SetValue(this, campo.GetValue(salvo));
            }
        }
    }

    public void SavePlayer()
    {
        using (FileStream arquivo = File.Create(Arquivo()))
        {
            // Elements are named after the fields, so after a field is renamed, a file saved
            // earlier loads that value as its initial one.
            new XmlSerializer(typeof(Jogo)).Serialize(arquivo, this);
        }
    }

    public string GetIdentificacaoDispositivo()
    {
        return identificacaoDispositivo;
    }

    public void SetIdentificacaoDispositivo(string valor)
    {
        identificacaoDispositivo = valor;
    }

    public string GetSenha()
    {
        return senha;
    }

    public void SetSenha(string valor)
    {
        senha = valor;
    }

    public string GetJogadorNome()
    {
        return jogadorNome;
    }

    public void SetJogadorNome(string valor)
    {
        jogadorNome = valor;
    }

    public string GetBackGround()
    {
        return backGround;
    }

    public void SetBackGround(string valor)
    {
        backGround = valor;
    }

    public string GetLanguage()
    {
        return language;
    }

    public void SetLanguage(string valor)
    {
        language = valor;
    }

    public string GetTexturaDado()
    {
        return texturaDado;
    }

    public void SetTexturaDado(string valor)
    {
        texturaDado = valor;
    }

    public string GetUltimaClassificaoOnline()
    {
        return ultimaClassificaoOnline;
    }

    public void SetUltimaClassificaoOnline(string valor)
    {
        ultimaClassificaoOnline = valor;
    }

    public string GetYamDescendente()
    {
        return yamDescendente;
    }

    public void SetYamDescendente(string valor)
    {
        yamDescendente = valor;
    }

    public string GetYamAscendente()
    {
        return yamAscendente;
    }

    public void SetYamAscendente(string valor)
    {
        yamAscendente = valor;
    }

    public string GetYamSeco()
    {
        return yamSeco;
    }

    public void SetYamSeco(string valor)
    {
        yamSeco = valor;
    }

    public string GetYamDesordem()
    {
        return yamDesordem;
    }

    public void SetYamDesordem(string valor)
    {
        yamDesordem = valor;
    }

    public string GetSomaDados()
    {
        return somaDados;
    }

    public void SetSomaDados(string valor)
    {
        somaDados = valor;
    }

    public int GetValorQuadra()
    {
        return valorQuadra;
    }

    public void SetValorQuadra(int valor)
    {
        valorQuadra = valor;
    }

    public int GetValorFullHand()
    {
        return valorFullHand;
    }

    public void SetValorFullHand(int valor)
    {
        valorFullHand = valor;
    }

    public int GetSequenciaMinima()
    {
        return sequenciaMinima;
    }

    public void SetSequenciaMinima(int valor)
    {
        sequenciaMinima = valor;
    }

    public int GetSequenciaMaxima()
    {
        return sequenciaMaxima;
    }

    public void SetSequenciaMaxima(int valor)
    {
        sequenciaMaxima = valor;
    }

    public int GetValorYam()
    {
        return valorYam;
    }

    public void SetValorYam(int valor)
    {
        valorYam = valor;
    }

    public int GetPontosRodada()
    {
        return pontosRodada;
    }

    public void SetPontosRodada(int valor)
    {
        pontosRodada = valor;
    }

    public int GetPontosBonus()
    {
        return pontosBonus;
    }

    public void SetPontosBonus(int valor)
    {
        pontosBonus = valor;
    }

    public int GetLancamento()
    {
        return lancamento;
    }

    public void SetLancamento(int valor)
    {
        lancamento = valor;
    }

    public int GetPontosTotal()
    {
        return pontosTotal;
    }

    public void SetPontosTotal(int valor)
    {
        pontosTotal = valor;
    }

    public int GetMeuRecorde()
    {
        return meuRecorde;
    }

    public void SetMeuRecorde(int valor)
    {
        meuRecorde = valor;
    }

    public bool isSoundOn()
    {
        return soundOn;
    }

    public void SetSoundOn(bool valor)
    {
        soundOn = valor;
    }

    public bool isMusicOn()
    {
        return musicOn;
    }

    public void SetMusicOn(bool valor)
    {
        musicOn = valor;
    }
}
