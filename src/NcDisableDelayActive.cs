/*
 * Declares an empty component, so attaching it adds no behaviour of its own.
 */
using UnityEngine;

public class NcDisableDelayActive : MonoBehaviour
{    
}
