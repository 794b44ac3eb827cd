internal delegate void StatusEventHandler(object sender, fcrqxc e);
