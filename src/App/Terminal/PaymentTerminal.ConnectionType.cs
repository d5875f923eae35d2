namespace App.Terminal
{
  internal partial class PaymentTerminal
  {
    /// <summary>
    /// How Send reaches the terminal: Tcp to host and port, Serial through the named port.
    /// </summary>
    public enum ConnectionType
    {
      Tcp,
      Serial
    }
  }
}
