/*
 * Interfaces for results that carry a status, and for callbacks that receive such results.
 */
using UnityEngine;


namespace Com.Google.Android.Gms.Common.Api
{
  public interface Result
  {

    Com.Google.Android.Gms.Common.Api.Status getStatus();
  }

  public interface ResultCallback<R> where R : Result
  {

    void onResult(R result);
  }
}
