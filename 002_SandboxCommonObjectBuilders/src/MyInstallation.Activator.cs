using System;
using ProtoBuf;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
  /// <summary>
  /// This part holds the activator; the serialization marks and the members stand in
  /// MyInstallation.cs.
  /// </summary>
  public partial class MyInstallation
  {
    /// <summary>
    /// Lets the network layer create an instance without reflection.
    /// </summary>
    private class MyInstallationActor : IActivator, IActivator<MyInstallation>
    {
      object IActivator.CreateInstance()
      {
        return new MyInstallation();
      }

      MyInstallation IActivator<MyInstallation>.CreateInstance()
      {
        return new MyInstallation();
      }
    }
  }
}
