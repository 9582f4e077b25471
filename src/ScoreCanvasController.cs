/*
 * A component with no members; attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCanvasController : MonoBehaviour
{
}
