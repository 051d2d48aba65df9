/*
 * Subclasses MenuButton and adds no members, so it behaves as MenuButton does.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ColoredMenuButton : MenuButton
{
}
