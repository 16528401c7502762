using System;
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /*
      This class observes the state of the threads in use by CogIOMCB.
      
      State Transition Diagram
      ------------------------
      
      
                     Init
		  ---------------------
          |                   |
          |                  \|/
        -----              ----------
        \   /  <---------  | RUNNING |  <-----
         \ /      Run()    ----------	       \
          X                   |                 \
         / \      Stop()     \|/                 \ Run()
        -----              ---------            /
        |   | ------------>| STOPPED | ---------
        |   |   Terminate  ---------
        -----
         | |
         | |
         | |
     -------------
     | TERMINATED |
     --------------
         
    */
	
    public abstract class CogIOThreadsStateBase
    {
        /// <summary>
        /// Uninitialized comes before Init in the diagram. Only Stopped can move to Terminated, and
        /// a Running state must go through Stop first.
        /// </summary>
        public enum States
        {
            Uninitialized,
            Stopped,
            Running,
            Terminated,
            Exited
        }

        public abstract Boolean IsRunning();
    }
}
