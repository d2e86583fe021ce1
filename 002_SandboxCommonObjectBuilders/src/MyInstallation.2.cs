using System;
using ProtoBuf;
using VRage.Network;
using VRage.ObjectBuilders;

namespace Sandbox.Common.ObjectBuilders
{
  /// <summary>
  /// Marked for both runtime serialization and protobuf, yet it has no members, so an instance
  /// carries no data in either format.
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
