// ImageManager2 is ImageManager under the name the photo classes use (ItemManager, ItemData,
// LoadDataManager, Data_Pic, ItemStory): one image cache for both. Its loadImage and deleteImage
// are ImageManager's GetTexture2D and DestroyTexture.
global using ImageManager2 = ImageManager;
