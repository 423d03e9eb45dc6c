/*
 * Tests for login and re-login through GameFixture.LoggedIn, for a refused game login, and for the
 * byte layout of a network frame.
 */
using System;
using Dragon;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class LoginTests
{
    [Fact]
    public void NewDeviceRegistersAndTheCityShowsWhatTheServerSent()
    {
        GameFixture.LoggedIn();
        UIManager.Instance.ShowView(WindowName.MainUIView);

        Player player = DatabaseManager.PlayerDatabase.Player;
        Assert.False(string.IsNullOrEmpty(player.nickName));
        GameFixture.RunUntil(() => Commands.Show().Contains("Lbl_Name \"" + player.nickName + "\""));
        Assert.Contains("Default/MainUIView", Commands.Show());
    }

    [Fact]
    public void ReLoginLogsTheKnownAccountInAgain()
    {
        GameFixture.LoggedIn();
        long uid = DatabaseManager.PlayerDatabase.Player.uid;

        // ReLogin drops to Login at once, before any wait.
        GameMain.instance.connectLogic.ReLogin();
        Assert.Equal(SceneState.Login, GameMain.instance.fsm.State);
        GameFixture.LoggedIn();

        Assert.NotEqual(0, uid);
        Assert.Equal(uid, DatabaseManager.PlayerDatabase.Player.uid);
        Assert.Equal(SceneState.Home, GameMain.instance.fsm.State);
    }

    [Fact]
    public void AGameLoginTheServerRefusesShowsItsErrorText()
    {
        GameFixture.LoggedIn();
        string text = LanguageManager.Instance.GetLanguage("2100201");

        // An unknown openid makes the server refuse the login. The client stays Home and shows the
        // text for key "2100201".
        GameMain.instance.connectLogic.RegisterComplete("no-such-openid");

        GameFixture.RunUntil(() => Commands.Show().Contains(text));
        Assert.Equal(SceneState.Home, GameMain.instance.fsm.State);
    }

    [Fact]
    public void AFrameCarriesTheEncryptedMessageBehindItsHead()
    {
        Packet packet = new Packet(0, 0, 1001, new AccountLoginRequest { account = "device", password = "", type = 1 });
        packet.Serial = 7;
        byte[] frame = packet.GetBuffer();

        // Bytes 0 to 3 hold the whole frame length, big-endian, including these four bytes.
        Assert.Equal(frame.Length, (frame[0] << 24) | (frame[1] << 16) | (frame[2] << 8) | frame[3]);
        Assert.Equal(7, (frame[4] << 8) | frame[5]);
        // Byte 6 is not checked.
        Assert.Equal(1, frame[7]);
        Assert.Equal(1001, (frame[8] << 8) | frame[9]);
        // The body from byte 10 on is AES-encrypted with Cryptography.AESKEY.
        byte[] body = Cryptography.AESDecrypt(frame.AsSpan(10).ToArray(), Cryptography.AESKEY);
        Assert.Equal("device", UnitySocket.Deserialize<AccountLoginRequest>(body).account);
    }
}
