/// <summary>
/// Ten unit property kinds, HP through Stamina, numbered from zero in order.
/// </summary>
public enum PropertyType
{
	HP,
	Attack,
	Defend,
	AttackSpeed,
	MoveSpeed,
	PhysicsDamage,
	CriticalChance,
	CriticalDamage,
	CriticalResist,
	Stamina,
}
