// Stand-in for the OEBIF library: MissionConditions imports its namespace, and nothing of it is used.
namespace OEBIF
{
}
