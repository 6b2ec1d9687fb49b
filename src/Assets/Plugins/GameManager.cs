/*
 * Sets up the player's saved game, device-based online account, leaderboard, settings and sounds,
 * and keeps them in step. On start it loads the saved Jogo, creates a player identity if none
 * exists, then logs in with the device id and a stored password. If login fails it registers that
 * account and logs in again; if registration fails it rebuilds the local player. After a
 * successful login the leaderboard text is downloaded and saved into the Jogo. Every setting
 * method writes to the single shared jogo field, so it must be loaded before any of them run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using Combu;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GameManager : Funcao
{
    /// <summary>
    /// Turned into a string and used as the leaderboard key both when posting and when loading
    /// scores.
    /// </summary>
    public int leaderboardsId;
    private string dataAtual = DateTime.Now.ToString("yyyy/MM/dd");
    /// <summary>
    /// Cleared in Start and otherwise only read and written through SetConfiguracaoAlterada and
    /// GetConfiguracaoAlterada.
    /// </summary>
    private bool bConfiguracaoAlterada;
    /// <summary>
    /// Local copies of the toggles; PlaySound reads bSoundOn, not the value stored in jogo.
    /// </summary>
    private bool bSoundOn, bMusicOn;
    private Jogo jogo;
    
    public List<AudioClip> listaDeAudio = new List<AudioClip>();

    public GameObject goBackground;
    public bool freeVersion;


    /// <summary>
    /// Awake has already loaded jogo, so this reload and CriaJogador make sure an identity and
    /// password exist before the login that DelayAction runs with the argument 4.
    /// </summary>
    void Start ( ) 
    {
        bConfiguracaoAlterada = false;
        Setup();
        jogo = new Jogo();
        jogo.LoadPlayer();
        CriaJogador();    
        StartCoroutine(DelayAction(4,() => 
        {
            UserLogin(jogo.GetIdentificacaoDispositivo(), jogo.GetSenha());
        })); 

        Setup();
    }
    void Awake ( ) 
    {
        jogo = new Jogo();
        jogo.LoadPlayer();
    }

    public Jogo LoadGame ( ) 
    {
        jogo = new Jogo();
        jogo.LoadPlayer();
        return jogo;
    }
    public void Setup ( ) 
    {
        SetLanguage(jogo.GetLanguage());
    }

    public void OnEnable() 
    {

    }
    // Update user
    public void UserUpdate(string nome) 
    {
        CombuManager.localUser.name = nome;
        CombuManager.localUser.Update((bool success, string error) => 
        {

            if (success) 
            {
            } 
            else 
            {
            }
        });
    }

    // Login
    public void UserLogin(string userName, string password) 
    {
        // The result comes back in OnUserLogin, which either refreshes scores or falls back to
        // registration.
        CombuManager.platform.Authenticate<CombuUser>(userName, password, OnUserLogin);
    }

    public void UserLogout() 
    {
        CombuManager.platform.Logout(null);
    }

    // Login result
    protected void OnUserLogin(bool success, string error) 
    {
        if (success) 
        {
            LeaderboardsScores();
            UserUpdate(jogo.GetJogadorNome());
        } 
        else 
        {
            // A failed login is taken to mean the account is new, so it is registered with the
            // same device id and password.
            UserRegister(jogo.GetIdentificacaoDispositivo(), jogo.GetSenha());
        }
    }

    // Register user
    public void UserRegister(string userName, string password) 
    {
        User user = new User();
        user.userName = userName;
        user.password = password;
        // On success the new account logs in at once; on failure CriaJogador checks and rebuilds
        // the local identity.
        user.Update((bool success, string error) => 
        {
            if (success) 
            {
                UserLogin(jogo.GetIdentificacaoDispositivo(), jogo.GetSenha());
            } 
            else 
            {
                CriaJogador();

            }
        });
    }
    // Post new leaderboards
    public void LeaderboardsPost(Jogo jogo,string time ) 
    {
        // Total points are sent as text with the device id and player name; a successful post
        // reloads the scores so the saved leaderboard text includes the new entry.
        CombuManager.platform.ReportScore(jogo.GetPontosTotal().ToString(), time, leaderboardsId.ToString(), jogo.GetIdentificacaoDispositivo(),jogo.GetJogadorNome(), (bool success) => 
        {
            if (success) 
            {
                LeaderboardsScores();
            } 
            else 
            {
            }
        });
    }    
    // Play Sound
    public void PlaySound(int i, float volume) 
    {
        // Any exception, such as an index past the end of listaDeAudio or no main camera, is
        // caught and the sound is skipped.
        try{
            if( bSoundOn )
                AudioSource.PlayClipAtPoint(listaDeAudio[i],Camera.main.transform.position, volume);
        }catch(Exception)
        {
        }
    }



    public void CriaJogador()
    {
        // Initial value given to all four Yam score fields of a new player.
        string sVazio = ",,,,,,,,,,,,,,,,,";

        try{
            jogo.LoadPlayer();
            // An id without the "YAM_" prefix counts as no identity, so a new player is written
            // over it.
            if((jogo.GetIdentificacaoDispositivo() == null) || !jogo.GetIdentificacaoDispositivo().Contains("YAM_"))
            {
                jogo.SetIdentificacaoDispositivo("YAM_" + SystemInfo.deviceUniqueIdentifier);
                // The name takes the first 10 characters of the prefixed id, i.e. "YAM_" plus the
                // first 6 of the device identifier, for example "No Name YAM_1a2b3c".
                jogo.SetJogadorNome("No Name " + jogo.GetIdentificacaoDispositivo().Substring(0,10) );
                jogo.SetBackGround("background0");
                jogo.SetYamDescendente(sVazio);
                jogo.SetYamAscendente(sVazio);
                jogo.SetYamSeco(sVazio);
                jogo.SetYamDesordem(sVazio);
                jogo.SetTexturaDado("-dots");
                jogo.SetUltimaClassificaoOnline("Online classification not available.\n Requires Internet connection .");
                jogo.SavePlayer();      
                            
            }
        }catch(Exception)
        {
            // If loading or the checks above throw, a fresh Jogo with the same defaults replaces
            // whatever was loaded.
            jogo = new Jogo();
            jogo.SetIdentificacaoDispositivo("YAM_" + SystemInfo.deviceUniqueIdentifier);
            jogo.SetJogadorNome("No Name " + jogo.GetIdentificacaoDispositivo().Substring(0,10) );
            jogo.SetBackGround("background0");
            jogo.SetYamDescendente(sVazio);
            jogo.SetYamAscendente(sVazio);
            jogo.SetYamSeco(sVazio);
            jogo.SetYamDesordem(sVazio);
            jogo.SetTexturaDado("-dots");
            jogo.SetUltimaClassificaoOnline("Online classification not available.\n Requires Internet connection .");
            jogo.SavePlayer();                                                  
        }
        if (jogo.GetSenha().Equals(String.Empty))
        {
            // Format "N" gives 32 hex digits without hyphens; it is saved so later logins reuse
            // the same password.
            jogo.SetSenha(Guid.NewGuid().ToString("N"));
            jogo.SavePlayer();
        }
        ChangeMaterialBackground(jogo.GetBackGround());
        Setup();
    }

    public void LeaderboardsScores()
    {
        string salvarClassificacao =  String.Empty;
        string registro = String.Empty;
        // The scores arrive in this callback, which builds one "rank) value name" line per entry.
        CombuManager.platform.LoadScores( leaderboardsId.ToString(),(IScore[] scores) => 
        {
            for (int i = 0; i < scores.Length; ++i) 
            {   
                Score score = scores[i] as Score;

                if( i >= 0 ) // toda classificacao salva
                {
                    registro =  String.Format ("{0}) \t\t\t{1} \t\t{2}",score.rank,score.formattedValue,score.user.name);
                    salvarClassificacao += registro+"\n";
                }
            }

            // A list of 30 characters or fewer, such as an empty one, is not saved, so the
            // previous text stays.
            if( salvarClassificacao.Length > 30)
            {
                jogo.SetUltimaClassificaoOnline(salvarClassificacao);
                jogo.SavePlayer();      
            }
                        
        });
    }
    
    public void ChangeMaterialBackground(string material)
    {
        // Names are looked up under Resources/Materials; an unknown name leaves the saved value
        // and the mesh unchanged.
        Material mat = Resources.Load("Materials/"+ material,typeof(Material)) as Material;
        if(mat != null)
        {
            jogo.SetBackGround(material);
            jogo.SavePlayer();
            goBackground.GetComponent<MeshRenderer>().material = mat;
        }       
    }

    public void ChangeLanguage(string lng)
    {
        jogo.SetLanguage(lng);
    }


    /// <summary>
    /// Only 1 (no suffix) and 2 ("-dots") change anything; each also shows the matching option and
    /// hides the other.
    /// </summary>
    public void ChangeMaterialDado(int material)
    {
        if( material == 1 )
        {
            jogo.SetTexturaDado(String.Empty);
            GameObject.Find("Canvas/Opcoes/SettingsWindow/OptionsMenu/Dado").transform.Find("Dado1").gameObject.SetActive(true);
            GameObject.Find("Canvas/Opcoes/SettingsWindow/OptionsMenu/Dado").transform.Find("Dado2").gameObject.SetActive(false);            
        }else if(material == 2){
            jogo.SetTexturaDado("-dots");
            GameObject.Find("Canvas/Opcoes/SettingsWindow/OptionsMenu/Dado").transform.Find("Dado1").gameObject.SetActive(false);
            GameObject.Find("Canvas/Opcoes/SettingsWindow/OptionsMenu/Dado").transform.Find("Dado2").gameObject.SetActive(true);
        }
    }
    public void SetConfiguracaoSound(bool bValue)
    {
        bSoundOn = bValue;
        jogo.SetSoundOn(bSoundOn);
        // The ON/OFF indicators follow the value read back from jogo.
        if( jogo.isSoundOn() )
        {
            GameObject.Find("Canvas/Opcoes/SettingsWindow/OptionsMenu/Sounds").transform.Find("OFF").gameObject.SetActive(false);
            GameObject.Find("Canvas/Opcoes/SettingsWindow/OptionsMenu/Sounds").transform.Find("ON").gameObject.SetActive(true);            
        }else{
            GameObject.Find("Canvas/Opcoes/SettingsWindow/OptionsMenu/Sounds").transform.Find("OFF").gameObject.SetActive(true);
            GameObject.Find("Canvas/Opcoes/SettingsWindow/OptionsMenu/Sounds").transform.Find("ON").gameObject.SetActive(false);            
        }
            
    }

    public bool GetConfiguracaoSound()
    {
        return bSoundOn;
    } 

    public void SetConfiguracaoMusic(bool bValue)
    {
        bMusicOn = bValue;
        jogo.SetMusicOn(bMusicOn);
        // Same pattern as sound: music stored locally and in jogo, indicators set from jogo.
        if( jogo.isMusicOn() )
        {
            GameObject.Find("Canvas/Opcoes/SettingsWindow/OptionsMenu/Music").transform.Find("OFF").gameObject.SetActive(false);
            GameObject.Find("Canvas/Opcoes/SettingsWindow/OptionsMenu/Music").transform.Find("ON").gameObject.SetActive(true);            
        }else{
            GameObject.Find("Canvas/Opcoes/SettingsWindow/OptionsMenu/Music").transform.Find("OFF").gameObject.SetActive(true);
            GameObject.Find("Canvas/Opcoes/SettingsWindow/OptionsMenu/Music").transform.Find("ON").gameObject.SetActive(false);            
        }
    }

    public bool GetConfiguracaoMusic()
    {
        return bMusicOn;
    }    

    public void SetJogo(Jogo _jogo)
    {
        // The new game replaces the shared one and is saved at once.
        jogo = _jogo;
        jogo.SavePlayer();
    }

    public Jogo GetJogo()
    {
        // A missing jogo is created and loaded on demand, so callers always get an instance.
        if( jogo == null || jogo.Equals(String.Empty))
        {
            jogo = new Jogo();
            jogo.LoadPlayer();
        }
        return jogo;
    }

    public void SetConfiguracaoAlterada(bool bValue)
    {
        bConfiguracaoAlterada = bValue;
    }

    public bool GetConfiguracaoAlterada( )
    {
        return bConfiguracaoAlterada;
    }

    public bool GetDemo( )
    {
        return freeVersion;
    }

    public void PlayStore( )
    {
        Application.OpenURL( "market://details?id=br.com.qualavan.yahtzee" );
    }

}
