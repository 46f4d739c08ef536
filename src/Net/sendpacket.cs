// Namespace that files name in a using line and take nothing from.
namespace Net.sendpacket {}
