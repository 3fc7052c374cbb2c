/*
 * Holds a license, email and server as settable strings for one trial.
 */
using System;

namespace TelbeTro
{
      public class OpenTrialInfo
    {
          public String License { get; set; }
          public String Email { get; set; }
          public String Server { get; set; }

          public OpenTrialInfo()
          {
          }
    }
}
