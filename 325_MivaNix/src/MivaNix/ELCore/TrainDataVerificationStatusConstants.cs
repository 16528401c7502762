/*
 * Lists four Int32-backed verification statuses; NotRun is 0, so
 * default(TrainDataVerificationStatusConstants) equals NotRun.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore
{
using System;
   
   public enum TrainDataVerificationStatusConstants :
      System.Int32
   {
      NotRun = 0,
      Pass = 1,
      Fail = 2,
      Invalid = 3,
   }
}

#pragma warning restore 1591
#pragma warning restore 1573
