/// <summary>
/// Integer-valued enums for defence unit kinds, UI screens and upgrade stats.
/// </summary>
public enum DefenceType {Archer = 1, Rifleman=2, Swordman=3,Spearman=4, Tower=5}
public enum UIType {Play, Defeat, Victory, Upgrade, IAP,Pause}
public enum UpgradeType {Health=1, Damage=2, Range=3, Speed=4}
