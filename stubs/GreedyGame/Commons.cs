// Stand-in for the GreedyGame SDK's GreedyGame.Commons namespace: the Type name a script aliases.
namespace GreedyGame.Commons
{
	public enum Type
	{
	}
}
