/*
 * Empty popup subclass that takes all its open and close behavior from WindowPopup.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundWindow : WindowPopup {

}
