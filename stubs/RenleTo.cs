// Stand-in for a library namespace that HeliEnemySoldierAI imports and uses nothing of.
namespace RenleTo { }
