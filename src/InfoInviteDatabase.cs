/*
 * Declares InfoInviteDatabase, an empty class with no members.
 */
using UnityEngine;
using Dragon;

public class InfoInviteDatabase
{
}
