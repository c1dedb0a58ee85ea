/// <summary>
/// Four connection kinds, implicitly numbered 0 to 3 in declaration order.
/// </summary>
public enum ConnectionType
{
	Native,
	Native_Http,
	Http,
	Socket,
}
