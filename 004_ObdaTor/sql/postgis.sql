-- 基础数据（PostGIS）库的配置表：新建数据库后由 ServiceUtil.initPostGis 整体执行一次（同一事务）

-- 图层目录
create table layerfolder (
    folderid             VARCHAR(64)          not null,
    foldername           VARCHAR(100)         null,
    level                INT4                 null,
    parentid             VARCHAR(64)          null,
    orderid              INT4                 null,
    flag                 INT4                 default 0,
    writetm              timestamp            null,
    constraint PK_LAYERFOLDER primary key (folderid)
);
comment on table layerfolder is '图层目录';

-- 图层表信息
create table tableinfos (
    tablename            VARCHAR(64)          not null,
    tablecnname          VARCHAR(100)         null,
    editflag             INT4                 null,
    folderid             VARCHAR(64)          null,
    orderid              INT4                 null,
    remark               VARCHAR(200)         null,
    shapetype            INT4                 null,
    shapetypename        VARCHAR(50)          null,
    styletype            INT4                 null,
    flag                 INT4                 default 0,
    writetm              timestamp            null,
    constraint PK_TABLEINFOS primary key (tablename)
);
comment on table tableinfos is '图层表信息';
comment on column tableinfos.styletype is '0旧样式1新样式';
comment on column tableinfos.flag is '0正常1删除';

-- 图层字段信息
create table columninfos (
    tablename            VARCHAR(64)          not null,
    columnname           VARCHAR(64)          not null,
    columncnname         VARCHAR(100)         null,
    datatype             VARCHAR(50)          null,
    orderid              INT4                 null,
    showflag             INT4                 default 1,
    flag                 INT4                 default 0,
    remark               VARCHAR(200)         null,
    writetm              timestamp            null
);
comment on table columninfos is '图层字段信息';
comment on column columninfos.showflag is '1显示0不显示';

-- 旧版图层样式
create table tablestyles (
    tablename            VARCHAR(64)          not null,
    shapetype            INT4                 null,
    shapetypename        VARCHAR(50)          null,
    iconurl              VARCHAR(200)         null,
    iconscale            NUMERIC(4,2)         null,
    polygoncolor         VARCHAR(12)          null,
    linewidth            INT4                 null,
    linecolor            VARCHAR(12)          null,
    labelscale           NUMERIC(4,2)         null,
    labelcolor           VARCHAR(12)          null,
    writetm              timestamp            null
);

-- 图层样式
create table table_style (
    topicid              VARCHAR(64)          not null,
    tablename            VARCHAR(64)          not null,
    stylefieldvalue      VARCHAR(100)         not null,
    stylefield           VARCHAR(64)          null,
    iconurl              VARCHAR(200)         null,
    iconscale            NUMERIC(4,2)         null,
    linetype             INT4                 null,
    linewidth            INT4                 null,
    linecolor            VARCHAR(12)          null,
    lineopacity          INT4                 null,
    linewidthhilight     INT4                 null,
    linecolorhilight     VARCHAR(12)          null,
    lineopacityhilight   INT4                 null,
    fillcolor            VARCHAR(12)          null,
    fillopacity          INT4                 null,
    fillcolorhilight     VARCHAR(12)          null,
    fillopacityhilight   INT4                 null,
    lablefield           VARCHAR(50)          null,
    labelfont            VARCHAR(50)          null,
    labelfontsize        INT4                 null,
    labelcolor           VARCHAR(12)          null,
    labelsite            VARCHAR(16)          null,
    flag                 INT4                 null,
    writetm              timestamp            null,
    remark               VARCHAR(200)         null,
    adcd                 VARCHAR(15)          null,
    projectid            VARCHAR(100)         null,
    labelshowtype        INT4                 null,
    lineborderwidth      INT4                 null,
    linebordercolor      VARCHAR(32)          null,
    lineendpoint         INT4                 null,
    lineendpointwidth    INT4                 null,
    lineendpointlength   INT4                 null,
    lineendpointcolor    VARCHAR(32)          null,
    lineendborderwidth   INT4                 null,
    lineendbordercolor   VARCHAR(32)          null,
    constraint PK_TABLE_STYLE primary key (topicid, tablename, stylefieldvalue)
);
comment on table table_style is '图层样式';
comment on column table_style.linetype is '0实线1短划线3点画线';
comment on column table_style.flag is '0正常1删除';

-- 分级缩放：视口高度以下显示的图层（以&分隔）
create table mapviewlevel (
    topicname            VARCHAR(64)          not null,
    elevation            INT4                 not null,
    layerlist            TEXT                 null,
    remark               VARCHAR(200)         null,
    flag                 INT4                 default 0,
    writetm              timestamp            null
);
comment on table mapviewlevel is '分级缩放';

-- 分级缩放专题
create table specialtopic (
    topicname            VARCHAR(64)          not null,
    topiccnname          VARCHAR(100)         null,
    orderid              INT4                 null,
    flag                 INT4                 default 0,
    writetm              timestamp            null
);
comment on table specialtopic is '分级缩放专题';

-- 专题及专题图层
create table topic (
    topicid              VARCHAR(64)          not null,
    topicname            VARCHAR(100)         null,
    flag                 INT4                 default 0,
    writetm              timestamp            null
);

create table topic_table (
    topicid              VARCHAR(64)          not null,
    tablename            VARCHAR(64)          not null,
    query                INT4                 null,
    flag                 INT4                 default 0,
    writetm              timestamp            null
);

-- 要素多媒体附件
create table featuremedia (
    pmid                 VARCHAR(255)         not null,
    orderindex           INT4                 null,
    name                 VARCHAR(255)         null,
    newname              VARCHAR(255)         null,
    tablename            VARCHAR(64)          null,
    path                 VARCHAR(500)         null,
    flag                 INT4                 default 0,
    writetm              timestamp            null
);
comment on table featuremedia is '要素多媒体附件';

-- 待上传的要素编辑记录
create table baselayerupload (
    pmid                 VARCHAR(255)         not null,
    tablename            VARCHAR(64)          null,
    tablecnname          VARCHAR(100)         null,
    pmname               VARCHAR(255)         null,
    editperson           VARCHAR(100)         null,
    editdt               timestamp            null,
    uploaddt             timestamp            null,
    uploadflag           INT4                 null,
    writetm              timestamp            null,
    constraint PK_BASELAYERUPLOAD primary key (pmid)
);
comment on column baselayerupload.uploadflag is '0已上传1待上传';

-- 基础数据同步点
create table basedatasynpoint (
    tablename            VARCHAR(64)          not null,
    uploadtm             VARCHAR(50)          null,
    downtm               VARCHAR(50)          null,
    downnumber           INT4                 null,
    uploadnumber         INT4                 null,
    remark               VARCHAR(200)         null,
    writetm              timestamp            null
);

-- 数据期数
create table periods (
    periodsnumber        INT4                 not null,
    periodsname          VARCHAR(100)         null,
    flag                 INT4                 default 0,
    writetm              timestamp            null
);
comment on table periods is '数据期数';

-- 系统参数
create table systemparams (
    paramkey             VARCHAR(64)          not null,
    paramvalue           VARCHAR(200)         null,
    remark               VARCHAR(200)         null,
    writetm              timestamp            null,
    constraint PK_SYSTEMPARAMS primary key (paramkey)
);
comment on table systemparams is '系统参数';

insert into systemparams(paramkey,paramvalue,remark,writetm) values('isShowTopic','0','基础数据模块是否显示专题：1是0否',now());
insert into systemparams(paramkey,paramvalue,remark,writetm) values('isShowPeriods','0','基础数据模块是否显示期数：1是0否',now());
