/*
 * Adds no members; all its behaviour is inherited from TutorialGallarBerserkerBase.
 */
using UnityEngine;

public class TutorialGallarBerserker : TutorialGallarBerserkerBase {
}
