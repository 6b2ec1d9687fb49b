// Stand-in for Combu, the online account and leaderboard service, whose server can't be had here: accounts and
// scores are kept in memory for one run. A login fails for an account never registered; LoadScores gives a
// board's scores best first, ranked from 1.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace Combu
{
    public static class CombuManager
    {
        public static CombuPlatform platform = new CombuPlatform();
        public static User localUser;
    }

    public class CombuPlatform
    {
        internal Dictionary<string, User> contas = new Dictionary<string, User>();
        private List<Score> scores = new List<Score>();

        public void Authenticate<T>(string userName, string password, Action<bool, string> callback) where T : User, new()
        {
            User conta;
            if (!contas.TryGetValue(userName, out conta) || conta.password != password)
            {
                callback(false, "Invalid username or password");
                return;
            }
            CombuManager.localUser = new T { userName = conta.userName, password = conta.password, name = conta.name };
            callback(true, string.Empty);
        }

        public void Logout(Action callback)
        {
            CombuManager.localUser = null;
            if (callback != null)
                callback();
        }

        public void ReportScore(string score, string time, string leaderboardId, string userName, string name, Action<bool> callback)
        {
            scores.Add(new Score { leaderboardId = leaderboardId, valor = long.Parse(score), user = new User { userName = userName, name = name } });
            callback(true);
        }

        public void LoadScores(string leaderboardId, Action<IScore[]> callback)
        {
            Score[] lista = scores.Where(s => s.leaderboardId == leaderboardId).OrderByDescending(s => s.valor).ToArray();
            for (int i = 0; i < lista.Length; i++)
                lista[i].rank = i + 1;
            callback(lista);
        }
    }

    public class User
    {
        public string userName, password, name;

        // Registers a new account, or saves the logged-in user's own; another's userName is refused.
        public void Update(Action<bool, string> callback)
        {
            if (CombuManager.platform.contas.ContainsKey(userName) && CombuManager.localUser != this)
            {
                callback(false, "userName already registered");
                return;
            }
            CombuManager.platform.contas[userName] = this;
            callback(true, string.Empty);
        }
    }

    public class CombuUser : User
    {
    }

    public class Score : IScore
    {
        internal string leaderboardId;
        internal long valor;
        public int rank;
        public User user;

        public string formattedValue
        {
            get { return valor.ToString(); }
        }
    }
}
