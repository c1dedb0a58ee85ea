function scriptloaded() GetSScanningManager():StartTrack() end
