/*
 * Empty persistent singleton whose behaviour comes only from its base class.
 */
using UnityEngine;

public class AchievementManager : CustomUnitySingletonPersistent<AchievementManager> {
}
