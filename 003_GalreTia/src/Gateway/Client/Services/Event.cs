/*
 * Event argument types for gateway errors and connection status changes. ErrorEventArgs carries an
 * error type, message, optional exception and optional info dictionary.
 * ConnectionStatusChangedEventArgs converts a remoting ConnectionStatus into client User and Team
 * objects and can copy itself through Clone.
 */
using System;
using System.Collections.Generic;

using GalreTia.Gateway.Client.Result;
using GalreTia.Gateway.Contracts.Remoting;


namespace GalreTia.Gateway.Client.Services {
  public class ErrorEventArgs : EventArgs {
    public Exception Exception { get; private set; }
    public ErrorType ErrorType { get; private set; }
    public String Message { get; private set; }
    public Dictionary<string, object> Info { get; private set; }

    public ErrorEventArgs(ErrorType t, String msg, Exception ex, Dictionary<string, object> info) {
      ErrorType = t;
      Message = msg;
      Exception = ex;
      Info = info;
    }

    /// <summary>
    /// Leaves Info null; use the other constructor to attach details.
    /// </summary>
    public ErrorEventArgs(ErrorType t, String msg, Exception ex = null) {
      ErrorType = t;
      Message = msg;
      Exception = ex;
    }
  }

  public class ConnectionStatusChangedEventArgs : EventArgs, ICloneable {
    public bool IsOnline { get; set; }
    public bool IsAuthenticated { get; set; }
    public User Current { get; set; }
    public List<User> Users { get; set; }
    public List<Team> Teams { get; set; }

    /// <summary>
    /// Leaves Current, Users and Teams null until they are set.
    /// </summary>
    public ConnectionStatusChangedEventArgs()
      : base() { }

    /// <summary>
    /// Wraps each remoting user and team in a client object. Users and Teams are always non-null
    /// here and stay empty when the status has none.
    /// </summary>
    internal ConnectionStatusChangedEventArgs (ConnectionStatus cs) {
      IsOnline = cs.IsOnline;
      IsAuthenticated = cs.IsAuthenticated;

      Current = ( cs.Current == null ) ? null : new User (cs.Current);

      Users = new List<User> ();
      if (cs.Users != null) {
        foreach (Contracts.Remoting.User u in cs.Users) {
          Users.Add (new User (u));
        }
      }

      Teams = new List<Team> ();
      if (cs.Teams != null) {
        foreach (Contracts.Remoting.Team t in cs.Teams) {
          Teams.Add (new Team (t));
        }
      }
    }

    /// <summary>
    /// The current user and every list entry are each passed through their own Clone. Users and
    /// Teams must be non-null, since both are enumerated.
    /// </summary>
    public object Clone () {
      var a = new ConnectionStatusChangedEventArgs ()
      {
        IsOnline = this.IsOnline,
        IsAuthenticated = this.IsAuthenticated,
        Current = ( this.Current == null ) ? null : this.Current.Clone () as User,
        Users = new List<User> (),
        Teams = new List<Team> (),
      };

      foreach (var user in this.Users) {
        a.Users.Add (user.Clone () as User);
      }

      foreach (var team in this.Teams) {
        a.Teams.Add (team.Clone () as Team);
      }

      return a;
    }
  }
}
