// Stand-in for the match class of a multiplayer plugin (not available here): the scripts only use it as a field type.
public class GumblerMatch
{
}
