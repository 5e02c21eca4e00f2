/*
 * Lazily creates one T per closed generic type on the first Instance read, through Activator,
 * which needs a public parameterless constructor, and returns that object afterwards.
 */
using System;
using System.Runtime.Remoting;
using UnityEngine;

// ReSharper disable RedundantUsingDirective
// ReSharper restore RedundantUsingDirective


public class Singleton<T> where T : class
{
  #region Variables
  private static T _instance;
  #endregion

  #region Construct
  protected Singleton()
  {
  }
  #endregion

  #region Property
  public static T Instance
  {
    get
    {
      if (_instance == null)
      {
        _instance = Activator.CreateInstance(typeof (T)) as T;
      }
      return _instance;
    }
  }
  #endregion

}
